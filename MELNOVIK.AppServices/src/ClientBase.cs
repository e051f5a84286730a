/*
 * Sends JSON POST requests to a service and turns failed responses into exceptions. Derived
 * clients call Post, PostAction or PostFunc with a path that is appended to the base address. Each
 * call posts an optional JSON body and passes the response to ThrowResponseException; PostFunc
 * then reads the body and deserializes it as the result. A static constructor sets Json.NET's
 * process-wide defaults, so type names in JSON are honoured but bound only through OwnTypesBinder.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace MELNOVIK.AppServices
{
  public abstract class ClientBase
  {
    private readonly string _baseAddress;
    private readonly HttpClient _client;
    
    static ClientBase()
    {
      // Replaces the default settings for every JsonConvert call in the process, not just this
      // class. TypeNameHandling.Auto writes and reads "$type" where the actual type differs from
      // the declared one, and OwnTypesBinder limits which types such names can create.
      Newtonsoft.Json.JsonConvert.DefaultSettings = () => new Newtonsoft.Json.JsonSerializerSettings { TypeNameHandling = Newtonsoft.Json.TypeNameHandling.Auto, SerializationBinder = new OwnTypesBinder() };
    }

    protected ClientBase(string baseAddress, HttpClient client)
    {
      _baseAddress = baseAddress;
      _client = client;
    }

    protected async Task Post(string uriString, CancellationToken ct)
    {
      var url = new Uri(_baseAddress + uriString);
      await ThrowResponseException(await _client.PostAsync(url, null, ct));
    }

    protected async Task PostAction<TArgs>(string uriString, TArgs args, CancellationToken ct)
    {
      var url = new Uri(_baseAddress + uriString);
      var content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(args), Encoding.UTF8, "application/json");
      await ThrowResponseException(await _client.PostAsync(url, content, ct));
    }

    protected async Task<TResp> PostFunc<TResp>(string uriString, CancellationToken ct)
    {
      var url = new Uri(_baseAddress + uriString);
      var response = await _client.PostAsync(url, null, ct);
      await ThrowResponseException(response);
      var respContent = await response.Content.ReadAsStringAsync();
      // The token stops the deserialization only if it is cancelled before the task starts; once
      // running, it completes.
      return await Task.Run(() => Newtonsoft.Json.JsonConvert.DeserializeObject<TResp>(respContent), ct);
    }

    protected async Task<TResp> PostFunc<TArgs, TResp>(string uriString, TArgs args, CancellationToken ct)
    {
      var url = new Uri(_baseAddress + uriString);
      var content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(args), Encoding.UTF8, "application/json");
      var response = await _client.PostAsync(url, content, ct);
      await ThrowResponseException(response);
      var respContent = await response.Content.ReadAsStringAsync();
      return await Task.Run(() => Newtonsoft.Json.JsonConvert.DeserializeObject<TResp>(respContent), ct);
    }

    private static async Task ThrowResponseException(HttpResponseMessage resp)
    {
      if (resp.IsSuccessStatusCode)
        return;

      // A missing or non-JSON body yields the generic status error, since only a JSON body is read
      // as a typed fault.
      if (resp.Content?.Headers.ContentType?.MediaType != "application/json")
        throw new ServiceResponseException(resp.StatusCode, resp.ReasonPhrase);

      // A 571 body is deserialized as a ServiceError and a 572 body as a FaultException, and the
      // result is thrown.
      if (resp.StatusCode == (System.Net.HttpStatusCode)571)
        throw Newtonsoft.Json.JsonConvert.DeserializeObject<ServiceError>(await resp.Content.ReadAsStringAsync());

      if (resp.StatusCode == (System.Net.HttpStatusCode)572)
        throw Newtonsoft.Json.JsonConvert.DeserializeObject<FaultException>(await resp.Content.ReadAsStringAsync());

      throw new ServiceResponseException(resp.StatusCode, resp.ReasonPhrase);
    }
  }

  /// <summary>
  /// Lets a "$type" in JSON name only types of the app's own MELNOVIK.* and EVROLIN.* assemblies.
  /// </summary>
  internal sealed class OwnTypesBinder : Newtonsoft.Json.Serialization.DefaultSerializationBinder
  {
    public override Type BindToType(string assemblyName, string typeName)
    {
      var type = base.BindToType(assemblyName, typeName);
      if (!IsOwn(type))
        throw new Newtonsoft.Json.JsonSerializationException($"$type '{typeName}, {assemblyName}' is not allowed.");
      return type;
    }

    private static bool IsOwn(Type t)
    {
      if (t.IsArray)
        return IsOwn(t.GetElementType());
      var name = t.Assembly.GetName().Name;
      // A generic type also needs every type argument to be primitive, string or own, and its
      // definition must come from an own assembly, so List<int> is rejected.
      return (name.StartsWith("MELNOVIK.", StringComparison.Ordinal) || name.StartsWith("EVROLIN.", StringComparison.Ordinal))
        && Array.TrueForAll(t.GetGenericArguments(), a => a.IsPrimitive || a == typeof(string) || IsOwn(a));
    }
  }
}
