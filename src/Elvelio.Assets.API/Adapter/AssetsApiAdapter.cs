/*
 * Wraps the assets HTTP service. Each method passes a request-building lambda, wrapped in
 * HttpRequestMessageProvider, to the inherited send helpers, then parses the JSON body into an
 * AssetRecord or reads raw bytes. URIs are relative paths resolved by uriProvider.
 */
using Elvelio.Assets.Core;
using Elvelio.Assets.Core.Parameters;
using Elvelio.Tools.Application.Adapter.Http;
using System;
using System.IO;
using System.Threading.Tasks;
using Elvelio.Tools.Media;
using System.Net.Http;

namespace Elvelio.Assets.API.Adapter;

public class AssetsApiAdapter(AuthenticatedHttpRequestDispatcher httpRequestDispatcher, HttpAdapterUriProvider<AssetsApiAdapter> uriProvider) : AuthenticatedHttpAdapter(httpRequestDispatcher)
{
    public async Task<AssetRecord> Get(Guid assetId)
    {
        var requestMessageProvider = new HttpRequestMessageProvider(() =>
        {
            return new HttpRequestMessage(HttpMethod.Get, uriProvider.Get($"assets/{assetId}"));
        });

        // Sends the request through the inherited helper and deserializes the JSON response body
        // as an AssetRecord.
        return await SendRequestAndParseJsonContent<AssetRecord>(requestMessageProvider);
    }

    public async Task<BinaryData> Download(Guid assetId)
    {
        var requestMessageProvider = new HttpRequestMessageProvider(() =>
        {
            return new HttpRequestMessage(HttpMethod.Get, uriProvider.Get($"assets/{assetId}/download"));
        });

        var response = await SendRequest(requestMessageProvider);

        // Reads the whole body into memory; the returned byte array becomes BinaryData through an
        // implicit conversion.
        return await response.Content.ReadAsByteArrayAsync();
    }

    public async Task<AssetRecord> Save(AssetRequest assetRequest)
    {
        var requestMessageProvider = new HttpRequestMessageProvider(() =>
        {
            var content = new MultipartFormDataContent();

            content.Add(new StringContent(assetRequest.Path), "Path");
            // The Name field drops the extension, e.g. "photo.png" becomes "photo", while the File
            // part below keeps "photo.png" as its filename.
            content.Add(new StringContent(Path.GetFileNameWithoutExtension(assetRequest.Name)), "Name");
            content.Add(new StreamContent(new MemoryStream(assetRequest.File)), "File", assetRequest.Name);

            var message = new HttpRequestMessage(HttpMethod.Post, uriProvider.Get("assets"));
            message.Content = content;
            return message;
        });

        return await SendRequestAndParseJsonContent<AssetRecord>(requestMessageProvider);
    }

    public async Task<AssetRecord> Delete(Guid assetId)
    {
        var requestMessageProvider = new HttpRequestMessageProvider(() =>
        {
            return new HttpRequestMessage(HttpMethod.Delete, uriProvider.Get($"assets/{assetId}"));
        });

        // Parses the response body as the AssetRecord for the deleted asset.
        return await SendRequestAndParseJsonContent<AssetRecord>(requestMessageProvider);
    }
}
