/*
 * Wraps one shared HttpClient for calls to the mobile backend, sending and receiving JSON through
 * Newtonsoft.Json and using multipart content for photo uploads. Every public call goes through
 * ExecuteRequest, which maps HTTP failures to exceptions. Calls other than Autenticar first pass
 * through ExecuteAuthenticatedRequest, which attaches the current DataContext token. A 401 clears
 * that token, a 422 surfaces the server's error message as a BusinessException, and any other
 * failure is logged to Crashlytics and rethrown as a BusinessException.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using AndroidX.Core.Content.PM;
using EvneNor.AppAndroid.Data;
using EvneNor.AppAndroid.Exceptions;
using EvneNor.Mobile.Contract.TransferObjects;
using Firebase.Crashlytics;
using Javax.Net.Ssl;
using Newtonsoft.Json;
using Xamarin.Android.Net;
using Xamarin.Essentials;
using L3.Exceptions;

namespace EvneNor.AppAndroid.Services;

public static class RemoteService
{
    private static readonly HttpClient _client;

    /// <summary>
    /// Runs once before first use. A package name ending in .debug selects a local development
    /// server, and any other name uses the production address.
    /// </summary>
    static RemoteService()
    {
        if (AppInfo.PackageName.EndsWith(".debug"))
        {
            _client = new HttpClient(new CustomAndroidMessageHandler
            {
                ServerCertificateCustomValidationCallback = (HttpRequestMessage message, X509Certificate2 certificate,
                    X509Chain chain, SslPolicyErrors sslPolicyErrors) =>
                {
                    // A certificate is accepted when it validates normally or, failing that, only
                    // when the request targets one of the two development addresses.
                    return sslPolicyErrors == SslPolicyErrors.None || IsDevelopmentHost(message.RequestUri?.Host);
                }
            })
            {
                BaseAddress = Build.Fingerprint.Contains("generic")
                    ? new Uri("https://10.0.2.2:5113/mobile/")
                    : new Uri("https://127.0.0.1:5113/mobile/")
            };
        }
        else
        {
            _client = new HttpClient
            {
                BaseAddress = new Uri("https://mobile-backend.example/mobile/")
            };
        }

        _client.Timeout = TimeSpan.FromSeconds(30);

        var packageInfo = Application.Context.PackageManager.GetPackageInfoCompat(Application.Context.PackageName, 0);
        // The version code and name are sent on every request as default headers.
        _client.DefaultRequestHeaders.Add("app-version-code", PackageInfoCompat.GetLongVersionCode(packageInfo).ToString());
        _client.DefaultRequestHeaders.Add("app-version-name", packageInfo.VersionName);
    }
        
    #region Async methods

    public static async Task<AutenticarResponse> Autenticar(AutenticarRequest request)
    {
        var response = await ExecuteRequest(new HttpRequestMessage(HttpMethod.Post, "Autenticar")
        {
            Content = CreateJsonContent(request)
        });

        return await ReadJsonContent<AutenticarResponse>(response.Content);
    }

    public static async Task<SincronizarResponse> Sincronizar(SincronizarRequest request)
    {
        var response = await ExecuteAuthenticatedRequest(new HttpRequestMessage(HttpMethod.Post, "Sincronizar")
        {
            Content = CreateJsonContent(request)
        });

        return await ReadJsonContent<SincronizarResponse>(response.Content);
    }

    public static async Task<FotoRegistroOcorrencia>
        AdicionarFotoRegistroOcorrencia(Guid registroOcorrenciaUUID, Guid uuid, byte[] bytes, string fileName)
    {
        // The bytes are sent as a single octet-stream part named "file" with the given file name,
        // and both UUIDs go into the PUT path.
        var content = new MultipartFormDataContent
        {
            {
                new ByteArrayContent(bytes)
                {
                    Headers =
                    {
                        ContentType = new MediaTypeHeaderValue("application/octet-stream")
                    }
                },
                "file",
                fileName
            }
        };

        var response = await ExecuteAuthenticatedRequest(
            new HttpRequestMessage(HttpMethod.Put,
                $"registro-ocorrencia/{registroOcorrenciaUUID}/fotos/{uuid}")
            {
                Content = content
            });

        return await ReadJsonContent<FotoRegistroOcorrencia>(response.Content);
    }

    /// <summary>
    /// relativeUrl is resolved against BaseAddress, and the whole response body is buffered into
    /// memory.
    /// </summary>
    public static async Task<byte[]> DownloadFile(string relativeUrl)
    {
        var response = await ExecuteAuthenticatedRequest(new HttpRequestMessage(HttpMethod.Get, relativeUrl));

        return await response.Content.ReadAsByteArrayAsync();
    }

    #endregion

    #region Private methods

    private static bool IsDevelopmentHost(string host) => host is "10.0.2.2" or "127.0.0.1";

    private static Task<HttpResponseMessage> ExecuteAuthenticatedRequest(HttpRequestMessage httpRequest)
    {
        // The raw token string is sent with no scheme prefix, and when no token is set the header
        // value is empty.
        httpRequest.Headers.Add("Authorization", DataContext.Current.Token?.ToString() ?? string.Empty);

        return ExecuteRequest(httpRequest);
    }

    private static async Task<HttpResponseMessage> ExecuteRequest(HttpRequestMessage httpRequest)
    {
        try
        {
            var response = await _client.SendAsync(httpRequest);

            if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
            {
                // Clearing the token makes later authenticated calls send an empty Authorization
                // header, and MyFirebaseMessagingService then ignores pushes until a token is set
                // again.
                DataContext.Current.Token = null;
                throw new TokenInvalidoException("Token de autenticação inválido");
            }

            if (response.StatusCode == System.Net.HttpStatusCode.UnprocessableEntity)
            {
                // The body is expected to hold an ErrorResponse JSON object, and its ErrorMessage
                // becomes the exception text.
                var content = response.Content == null ? null : await response.Content.ReadAsStringAsync();
                var errorResponse = JsonConvert.DeserializeObject<ErrorResponse>(content);
                throw new BusinessException(errorResponse!.ErrorMessage);
            }

            // Any other non-2xx status throws here and is wrapped by the catch below.
            response.EnsureSuccessStatusCode();

            return response;
        }
        catch (Exception ex) when (ex is not BusinessException)
        {
            // A BusinessException passes through untouched. Everything else, including a timeout
            // after 30 seconds and a failed status check, is recorded in Crashlytics and the
            // Android log and then rethrown with the original as the inner exception.
            var throwable = Java.Lang.Throwable.FromException(ex);
            FirebaseCrashlytics.Instance.RecordException(throwable);
            Android.Util.Log.Error("EvneNor", throwable, "Falha ao consumir serviço remoto");
            throw new BusinessException("Falha ao consumir serviço remoto", ex);
        }
    }

    private static async Task<T> ReadJsonContent<T>(HttpContent content)
    {
        if (content == null)
        {
            // A missing body or a null string yields default(T), so callers can receive null for
            // reference types.
            return default;
        }

        var json = await content.ReadAsStringAsync();
        return json == null ? default : JsonConvert.DeserializeObject<T>(json);
    }

    private static HttpContent CreateJsonContent(object data = null)
    {
        // Null properties are left out of the JSON instead of being sent as null.
        return new StringContent(JsonConvert.SerializeObject(data, new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore
        }), Encoding.UTF8, "application/json");
    }

    #endregion
        
    #region CustomAndroidMessageHandler

    /// <summary>
    /// Used only for debug builds. Its hostname verifier accepts only the two development hosts, so
    /// any other host name fails name verification.
    /// </summary>
    internal sealed class CustomAndroidMessageHandler : AndroidMessageHandler
    {
        protected override IHostnameVerifier GetSSLHostnameVerifier(HttpsURLConnection connection)
            => new CustomHostnameVerifier();

        private sealed class CustomHostnameVerifier : Java.Lang.Object, IHostnameVerifier
        {
            public bool Verify(string hostname, ISSLSession session) => IsDevelopmentHost(hostname);
        }
    }

    #endregion
}
