/*
 * Base class for typed HTTP clients. Subclasses build requests, send them through the injected
 * dispatcher, and convert JSON bodies to and from objects with one shared serializer setup that
 * uses camelCase property names and writes enums as strings. SendRequestAndParseJsonContent chains
 * SendRequest, which throws on a non-success status, with ParseJsonContent, which rejects a null
 * result.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

namespace Elvelio.Tools.Application.Adapter.Http;

public abstract class HttpAdapter : IHttpAdapter
{
    private readonly HttpRequestDispatcher httpRequestDispatcher;
    
    private readonly JsonSerializerSettings jsonSerializerSettings;

    protected HttpAdapter(HttpRequestDispatcher httpRequestDispatcher)
        : this(httpRequestDispatcher, [])
    {
    }

    protected HttpAdapter(HttpRequestDispatcher httpRequestDispatcher, List<JsonConverter> additionalConverters)
    {
        this.httpRequestDispatcher = httpRequestDispatcher;
        // Extra converters are placed after StringEnumConverter in the converter list.
        jsonSerializerSettings = new JsonSerializerSettings
        {
            ContractResolver = new CamelCasePropertyNamesContractResolver(),
            Converters = [new StringEnumConverter(), ..additionalConverters]
        };
    }

    protected async Task<HttpResponseMessage> SendRequest(HttpRequestMessageProvider httpRequestMessageProvider)
    {
        var response = await httpRequestDispatcher.SendAsync(httpRequestMessageProvider);
        
        // Throws HttpRequestException for any status outside 200–299.
        response.EnsureSuccessStatusCode();
        
        return response;
    }
    
    protected TContent ParseJsonContent<TContent>(string jsonContent)
    {
        var result = JsonConvert.DeserializeObject<TContent>(jsonContent, jsonSerializerSettings);
        
        // A JSON body of null deserializes to null and is rejected here, so callers never receive
        // a null TContent.
        if (result is null) throw new InvalidDataException("Deserialized object is null");

        return result;
    }
    
    protected async Task<TContent> SendRequestAndParseJsonContent<TContent>(HttpRequestMessageProvider httpRequestMessageProvider)
    {
        // The response is disposed once its body has been read as a string.
        using var httpResponseMessage = await SendRequest(httpRequestMessageProvider);
        var jsonContent = await httpResponseMessage.Content.ReadAsStringAsync();

        return ParseJsonContent<TContent>(jsonContent);
    }
    
    protected HttpContent AsJsonContent(object content)
    {
        var json = JsonConvert.SerializeObject(content, jsonSerializerSettings);
        return new StringContent(json, System.Text.Encoding.UTF8, "application/json");
    }

}
