/*
 * Builds a new HttpRequestMessage on each call, so a send can be repeated.
 */
namespace Elvelio.Tools.Application.Adapter.Http;

public delegate HttpRequestMessage HttpRequestMessageProvider();
