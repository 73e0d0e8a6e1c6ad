/*
 * Wraps one shared HttpClient to call a JSON HTTP API under a fixed base URL, with overloads for
 * GET, POST, PUT, DELETE, form posts and multipart file uploads. Each request method builds its
 * URL from the base URL, an endpoint and sometimes URL-encoded query parameters. It then calls
 * SetHeaders to attach the correlation id, Bearer or Basic authorization, and the headers stored
 * by SetDefaultHeaders. After sending, most methods read the whole body as a string and log it,
 * directly or through LogResponse. They then return a deserialized result or a status code, or
 * throw ApiException carrying the status code and body. LogRequest and LogResponse split text
 * longer than maxLength into numbered debug entries.
 */
using Aura.Common.Extensions;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using System.Web;

namespace Aura.Common
{
    /// <summary>
    /// Each instance holds its own base URL, correlation id and default headers, but all instances
    /// send through the one static client, so they differ only in what they add to each request.
    /// </summary>
    public class WebApiClient
    {
        /// <summary>
        /// Static, so every WebApiClient shares this one HttpClient and its connections; the
        /// 120-minute timeout and the default Accept: application/json header apply to every
        /// request from every instance.
        /// </summary>
        private static HttpClient _httpClient = new HttpClient() { Timeout = TimeSpan.FromMinutes(120), DefaultRequestHeaders = { Accept = { new MediaTypeWithQualityHeaderValue("application/json") } } };
        /// <summary>
        /// Set only by SetDefaultHeaders and null until then; SetHeaders adds every entry to each
        /// request, after the per-call additional headers.
        /// </summary>
        private Dictionary<string, string> defaultHeaders;
        /// <summary>
        /// Like defaultHeaders, except that an entry is added only when the message has no header
        /// of that name yet.
        /// </summary>
        private Dictionary<string, string> uniqueHeaders;
        /// <summary>
        /// Case-insensitive property matching is used for every response deserialization; requests
        /// are serialized with the serializer defaults instead.
        /// </summary>
        private readonly JsonSerializerOptions _options;
        private readonly string _correlationId;
        private readonly ILogger _logger;
        private readonly string _baseUrl;
        /// <summary>
        /// Character threshold for the logging helpers: text shorter than this is logged in one
        /// entry, and text of this length or more is split into slices of this size.
        /// </summary>
        private const int maxLength = 50000;

        /// <summary>
        /// baseUrl must be non-null because EndsWith is called on it. A null logger is rejected
        /// with an ApiException carrying BadRequest. A null or empty correlationId means no
        /// correlation header is sent.
        /// </summary>
        public WebApiClient(string baseUrl, ILogger logger, string correlationId = null)
        {
            // At most one trailing slash is removed, so a base URL ending in "/v1/" is stored
            // ending in "/v1". Every method later adds "/" + endpoint, which then gives a single
            // separator.
            if (baseUrl.EndsWith('/'))
            {
                baseUrl = baseUrl.Substring(0, baseUrl.Length - 1);
            }

            _baseUrl = baseUrl;
            _options = new JsonSerializerOptions
            {
                PropertyNameCaseInsensitive = true,
            };

            // Because null is rejected here and the field is readonly, a constructed instance
            // always has a logger, and the later null-conditional calls always log.
            _logger = logger ?? throw new ApiException(HttpStatusCode.BadRequest, "WebApiClient: logger is null");

            _correlationId = correlationId;
        }

        /// <summary>
        /// Chains to the first constructor, which leaves _correlationId null, then overwrites it
        /// with the value the GetCorrelationId extension returns for the accessor.
        /// </summary>
        public WebApiClient(string baseUrl, ILogger logger, IHttpContextAccessor context)
            : this(baseUrl, logger)
        {
            _correlationId = context.GetCorrelationId();
        }

        /// <summary>
        /// Stores both dictionaries by reference and replaces any earlier ones; passing null clears
        /// that set. Later changes the caller makes to the same dictionaries show up in later
        /// requests. It affects only requests built after the call.
        /// </summary>
        public void SetDefaultHeaders(Dictionary<string, string> headers, Dictionary<string, string> uniqueHeaders = null)
        {
            defaultHeaders = headers;
            this.uniqueHeaders = uniqueHeaders;
        }

        /// <summary>
        /// Every request method calls this before sending. Headers go on in a fixed order:
        /// correlation id, then authorization, then additionalHeaders, then defaultHeaders, and
        /// last uniqueHeaders, which only fill in names not already present.
        /// </summary>
        protected void SetHeaders(HttpRequestMessage message, string authToken, string basicUsername, string basicPassword, Dictionary<string, string> additionalHeaders)
        {
            if (!string.IsNullOrEmpty(_correlationId))
            {
                message.Headers.Add("x-correlation-id", _correlationId);
            }

            if (!string.IsNullOrEmpty(authToken))
            {
                // Removes one leading "Bearer " or "bearer ", so "Bearer abc" and "abc" both
                // produce the header value "Bearer abc". Other casings such as "BEARER abc" are
                // kept whole and end up after the scheme.
                if (authToken.StartsWith("Bearer ") || authToken.StartsWith("bearer "))
                {
                    authToken = authToken.Substring(7);
                }

                message.Headers.Authorization = new AuthenticationHeaderValue("Bearer", authToken);
            }
            else if (!string.IsNullOrEmpty(basicUsername) && !string.IsNullOrEmpty(basicPassword))
            {
                // Basic is used only when no token was given and both username and password are
                // non-empty. The pair is joined with a colon, ASCII-encoded and Base64-encoded, so
                // "a" and "b" give "Basic YTpi".
                var data = $"{basicUsername}:{basicPassword}";
                message.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.ASCII.GetBytes(data)));
            }

            if (additionalHeaders != null)
            {
                foreach (var header in additionalHeaders)
                {
                    message.Headers.Add(header.Key, header.Value);
                }
            }

            if (defaultHeaders != null)
            {
                foreach (var header in defaultHeaders)
                {
                    message.Headers.Add(header.Key, header.Value);
                }
            }

            if (uniqueHeaders != null)
            {
                foreach (var header in uniqueHeaders)
                {
                    // Compares against the names already on the message with ordinal string
                    // equality. This includes the correlation, authorization, additional and
                    // default headers added above, so any of those wins over a unique header of
                    // the same name.
                    if (!message.Headers.Any(x => x.Key == header.Key))
                    {
                        message.Headers.Add(header.Key, header.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Sends the caller's stream as the body without rewinding it, labeled application/json.
        /// There is no try/catch here, so a body that fails to deserialize surfaces as the
        /// serializer's own exception rather than ApiException.
        /// </summary>
        public async Task<TResponse> PostAsync<TResponse>(string endpoint, Stream request, string authToken, Dictionary<string, string> parameters = null, bool logResponse = false, Dictionary<string, string> additionalHeaders = null)
        {
            string url = _baseUrl + "/" + endpoint;

            if (parameters != null && parameters.Count > 0)
            {
                // Only the values are URL-encoded; keys are appended as given. A dictionary
                // holding q = "a b" gives a URL ending in "?q=a+b", since HttpUtility.UrlEncode
                // writes a space as "+".
                url = url + "?" + string.Join("&", parameters.Select(x => x.Key + "=" + HttpUtility.UrlEncode(x.Value)));
            }

            using var message = new HttpRequestMessage(HttpMethod.Post, url);

            SetHeaders(message, authToken, null, null, additionalHeaders);

            var content = new StreamContent(request);

            message.Content = content;
            message.Content.Headers.ContentType = new MediaTypeHeaderValue("application/json");

            // The body is read in full before the status is checked, so a failure body is
            // available to both the log and the exception.
            var response = await _httpClient.SendAsync(message);
            var stream = await response.Content.ReadAsStreamAsync();
            using var reader = new StreamReader(stream);
            var result = await reader.ReadToEndAsync();

            // A successful response is logged only when the caller asks for it, and a failed one
            // always; the request object is passed along as extra log data.
            if (logResponse || !response.IsSuccessStatusCode)
            {
                LogResponse(response.StatusCode, response.IsSuccessStatusCode, "POST", url, result, request);
            }

            if (response.IsSuccessStatusCode)
            {
                // An empty body returns default(TResponse) instead of calling the deserializer,
                // which would reject empty input.
                return string.IsNullOrEmpty(result) ? default(TResponse) : JsonSerializer.Deserialize<TResponse>(result, _options);
            }
            else
            {
                throw new ApiException(response.StatusCode, result);
            }
        }

        private void LogRequest(string verb, string url, object request, string serializedRequest)
        {
            // A payload of exactly maxLength characters takes the chunked branch and is logged as
            // a single slice labeled [1/1].
            if (serializedRequest.Length < maxLength)
            {
                _logger?.LogDebug("Sending HTTP {verb} {correlationId} to {url}: {@postData}", verb, _correlationId, url, request);
            }
            else
            {
                // Division rounded up counts the partial tail as its own chunk. For example,
                // 120000 characters give 3 chunks and 100000 give 2.
                int numChunks = (serializedRequest.Length + maxLength - 1) / maxLength;
                // Each pass takes the first maxLength characters and then drops them, so 120000
                // characters are logged as 50000, 50000 and 20000, labeled [1/3] to [3/3]. On the
                // last slice the string is left as is because the loop then ends.
                for (int i = 0; i < numChunks; i++)
                {
                    var chunk = serializedRequest.Substring(0, Math.Min(maxLength, serializedRequest.Length));
                    if (serializedRequest.Length > maxLength)
                    {
                        serializedRequest = serializedRequest.Substring(maxLength);
                    }
                    _logger?.LogDebug("Sending HTTP {verb} {correlationId} to {url} [{chunk}/{numChunks}]: {@postData}", verb, _correlationId, url, i + 1, numChunks, chunk);
                }
            }
        }

        /// <summary>
        /// {type} is empty for a success and "fail" otherwise, and every entry is written at Debug
        /// level, failures included. The request is attached only to a failed response shorter than
        /// maxLength; long responses are sliced without request data.
        /// </summary>
        private void LogResponse(HttpStatusCode statusCode, bool isSuccess, string verb, string url, string response, object request = null)
        {
            if (response.Length < maxLength)
            {
                if (!isSuccess && request != null)
                {
                    // The {type} argument is always "fail" in this branch, because it is only
                    // reached when isSuccess is false.
                    _logger?.LogDebug("Received HTTP {type} response code {statusCode} for {verb} {correlationId} from {url} with request data {@requestData}: {result}", isSuccess ? "" : "fail", statusCode, verb, _correlationId, url, request, response);
                }
                else
                {
                    _logger?.LogDebug("Received HTTP {type} response code {statusCode} for {verb} {correlationId} from {url}: {result}", isSuccess ? "" : "fail", statusCode, verb, _correlationId, url, response);
                }
            }
            else
            {
                // Division rounded up gives the chunk count including the partial tail, e.g.
                // 75000 characters gives 2 chunks of 50000 and 25000, and 100000 gives 2 of 50000.
                int numChunks = (response.Length + maxLength - 1) / maxLength;
                for (int i = 0; i < numChunks; i++)
                {
                    var chunk = response.Substring(0, Math.Min(maxLength, response.Length));
                    if (response.Length > maxLength)
                    {
                        response = response.Substring(maxLength);
                    }
                    // Each slice repeats the status, verb, correlation id and URL, so the slices
                    // can be matched up in the log.
                    _logger?.LogDebug("Received HTTP {type} response code {statusCode} for {verb} {correlationId} from {url} [{chunk}/{numChunks}]: {result}", isSuccess ? "" : "fail", statusCode, verb, _correlationId, url, i + 1, numChunks, chunk);
                }
            }
        }

        /// <summary>
        /// The request is serialized with default options and sent as UTF-8 JSON, and it is logged
        /// through LogRequest unless logRequest is false. When both a token and Basic credentials
        /// are passed, the token is used.
        /// </summary>
        public async Task<TResponse> PostAsync<TRequest, TResponse>(string endpoint, TRequest request, string authToken, Dictionary<string, string> parameters = null, bool logResponse = false, bool logRequest = true, Dictionary<string, string> additionalHeaders = null, string basicUsername = null, string basicPassword = null, bool throwOnFailure = true)
            where TResponse : class
        {
            string url = _baseUrl + "/" + endpoint;

            if (parameters != null && parameters.Count > 0)
            {
                url = url + "?" + string.Join("&", parameters.Select(x => x.Key + "=" + HttpUtility.UrlEncode(x.Value)));
            }

            using var message = new HttpRequestMessage(HttpMethod.Post, url);

            SetHeaders(message, authToken, basicUsername, basicPassword, additionalHeaders);

            var serializedRequest = JsonSerializer.Serialize(request);
            var content = new StringContent(serializedRequest, Encoding.UTF8, "application/json");

            message.Content = content;

            if (logRequest)
            {
                LogRequest("POST", url, request, serializedRequest);
            }

            var response = await _httpClient.SendAsync(message);
            var stream = await response.Content.ReadAsStreamAsync();
            using var reader = new StreamReader(stream);
            var result = await reader.ReadToEndAsync();

            if (logResponse || !response.IsSuccessStatusCode)
            {
                LogResponse(response.StatusCode, response.IsSuccessStatusCode, "POST", url, result, request);
            }

            try
            {
                // With throwOnFailure false, a failed response is handled like a success: its body
                // is returned raw or deserialized into TResponse, and the caller never sees the
                // status code.
                if (response.IsSuccessStatusCode || !throwOnFailure)
                {
                    // A string TResponse receives the body text unparsed, so an empty body returns
                    // "" rather than null.
                    if (typeof(TResponse) == typeof(string))
                    {
                        return result as TResponse;
                    }
                    else
                    {
                        // An empty body gives null, since TResponse is constrained to a class.
                        return string.IsNullOrEmpty(result) ? default(TResponse) : JsonSerializer.Deserialize<TResponse>(result, _options);
                    }
                }
                else
                {
                    throw new ApiException(response.StatusCode, result);
                }
            }
            catch (ApiException)
            {
                // Rethrown unchanged, so the failure exception from the else branch is not caught
                // by the general handler below and logged as a deserialization error.
                throw;
            }
            catch (Exception ex)
            {
                // Any other exception, such as a JsonException from a body that does not match
                // TResponse, is logged at Error level and replaced with an ApiException using the
                // response status. A 200 response with an unparsable body therefore reaches the
                // caller as ApiException(200, body).
                _logger.LogError(ex, "Error deserializing response into {responseType}: {result}", typeof(TResponse).Name, result);
                throw new ApiException(response.StatusCode, result);
            }
        }

        /// <summary>
        /// Sends the dictionary as application/x-www-form-urlencoded, with no query parameters and
        /// no Basic credentials. Response handling matches the JSON PostAsync, but there is no
        /// throwOnFailure switch.
        /// </summary>
        public async Task<TResponse> PostFormDataAsync<TResponse>(string endpoint, Dictionary<string, string> request, string authToken, bool logResponse = false, bool logRequest = true)
            where TResponse : class
        {
            string url = _baseUrl + "/" + endpoint;

            using var message = new HttpRequestMessage(HttpMethod.Post, url);

            SetHeaders(message, authToken, null, null, null);

            var content = new FormUrlEncodedContent(request);
            message.Content = content;

            if (logRequest)
            {
                // The dictionary is serialized to JSON only so that LogRequest can measure and
                // slice it; the request body itself stays form-encoded.
                LogRequest("POST", url, request, JsonSerializer.Serialize(request));
            }

            var response = await _httpClient.SendAsync(message);
            var stream = await response.Content.ReadAsStreamAsync();
            using var reader = new StreamReader(stream);
            var result = await reader.ReadToEndAsync();

            if (logResponse || !response.IsSuccessStatusCode)
            {
                LogResponse(response.StatusCode, response.IsSuccessStatusCode, "POST", url, result, request);
            }

            try
            {
                if (response.IsSuccessStatusCode)
                {
                    if (typeof(TResponse) == typeof(string))
                    {
                        return result as TResponse;
                    }
                    else
                    {
                        return string.IsNullOrEmpty(result) ? default(TResponse) : JsonSerializer.Deserialize<TResponse>(result, _options);
                    }
                }
                else
                {
                    throw new ApiException(response.StatusCode, result);
                }
            }
            catch (ApiException)
            {
                throw;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error deserializing response into {responseType}: {result}", typeof(TResponse).Name, result);
                throw new ApiException(response.StatusCode, result);
            }
        }

        /// <summary>
        /// The caller supplies the body as ready-made HttpContent. The request argument only feeds
        /// the debug log and is never serialized or sent. Only a Bearer token can be applied here.
        /// </summary>
        public async Task<TResponse> PostAsync<TRequest, TResponse>(string endpoint, TRequest request, string authToken, HttpContent content, Dictionary<string, string> parameters = null)
        {
            string url = _baseUrl + "/" + endpoint;

            if (parameters != null && parameters.Count > 0)
            {
                url = url + "?" + string.Join("&", parameters.Select(x => x.Key + "=" + HttpUtility.UrlEncode(x.Value)));
            }

            using var message = new HttpRequestMessage(HttpMethod.Post, url);

            SetHeaders(message, authToken, null, null, null);

            message.Content = content;

            _logger?.LogDebug("Sending HTTP POST {correlationId} to {url}: {@postData}", _correlationId, url, request);

            var response = await _httpClient.SendAsync(message);
            var stream = await response.Content.ReadAsStreamAsync();
            using var reader = new StreamReader(stream);
            var result = await reader.ReadToEndAsync();

            try
            {
                if (response.IsSuccessStatusCode)
                {
                    // There is no raw-string path here, and TResponse is unconstrained, so an
                    // empty body yields default, for example 0 for an int TResponse.
                    return string.IsNullOrEmpty(result) ? default(TResponse) : JsonSerializer.Deserialize<TResponse>(result, _options);
                }
                else
                {
                    // Failures are logged at Error level together with the request object. The
                    // catch below also catches this ApiException, so a failure writes a second
                    // Error entry and is rethrown as a new ApiException with the same status and
                    // body.
                    _logger?.LogError("Received HTTP fail response {statusCode} for POST {correlationId} from {url} with request data {@postData}: {result}", response.StatusCode, _correlationId, url, request, result);
                    throw new ApiException(response.StatusCode, result);
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Error deserializing response into {responseType}: {result}", typeof(TResponse).Name, result);
                throw new ApiException(response.StatusCode, result);
            }
        }

        /// <summary>
        /// Returns only the status code, and a successful body is read but discarded. A null
        /// endpoint posts to the base URL itself, with no "/" appended.
        /// </summary>
        public async Task<HttpStatusCode> PostAsync<TRequest>(string endpoint, TRequest request, string authToken, bool logResponse = false, bool logRequest = true, Dictionary<string, string> additionalHeaders = null, string basicUsername = null, string basicPassword = null)
        {
            string url = _baseUrl;
            if (endpoint != null)
            {
                url = url + "/" + endpoint;
            }

            using var message = new HttpRequestMessage(HttpMethod.Post, url);

            SetHeaders(message, authToken, basicUsername, basicPassword, additionalHeaders);

            var serializedRequest = JsonSerializer.Serialize(request);
            var content = new StringContent(serializedRequest, Encoding.UTF8, "application/json");

            message.Content = content;

            if (logRequest)
            {
                LogRequest("POST", url, request, serializedRequest);
            }

            var response = await _httpClient.SendAsync(message);
            var stream = await response.Content.ReadAsStreamAsync();
            using var reader = new StreamReader(stream);
            var result = await reader.ReadToEndAsync();

            if (logResponse || !response.IsSuccessStatusCode)
            {
                LogResponse(response.StatusCode, response.IsSuccessStatusCode, "POST", url, result, request);
            }

            if (response.IsSuccessStatusCode)
            {
                // Any 2xx status is passed back, so callers can tell 200 from 201 or 204.
                return response.StatusCode;
            }
            else
            {
                throw new ApiException(response.StatusCode, result);
            }
        }

        /// <summary>
        /// Callers use this either directly with content they built, or through the overload below,
        /// which supplies the serialized JSON. A non-null serializedRequest switches logging to
        /// LogRequest with slicing; otherwise the request object is logged in one debug entry.
        /// </summary>
        public async Task<TResponse> PutAsync<TRequest, TResponse>(string endpoint, TRequest request, string authToken, HttpContent content, Dictionary<string, string> parameters = null, string serializedRequest = null)
        {
            string url = _baseUrl;
            if (endpoint != null)
            {
                url = url + "/" + endpoint;
            }

            if (parameters != null && parameters.Count > 0)
            {
                url = url + "?" + string.Join("&", parameters.Select(x => x.Key + "=" + HttpUtility.UrlEncode(x.Value)));
            }
            using var message = new HttpRequestMessage(HttpMethod.Put, url);

            SetHeaders(message, authToken, null, null, null);
            message.Content = content;

            if (serializedRequest != null)
            {
                LogRequest("PUT", url, request, serializedRequest);
            }
            else
            {
                _logger?.LogDebug("Sending HTTP PUT {correlationId} to {url}: {@putData}", _correlationId, url, request);
            }

            var response = await _httpClient.SendAsync(message);
            var stream = await response.Content.ReadAsStreamAsync();
            using var reader = new StreamReader(stream);
            var result = await reader.ReadToEndAsync();

            // Unlike the POST methods, this one logs every response, not just failures, and
            // attaches the request when a short response fails.
            LogResponse(response.StatusCode, response.IsSuccessStatusCode, "PUT", url, result, request);

            if (response.IsSuccessStatusCode)
            {
                return string.IsNullOrEmpty(result) ? default(TResponse) : JsonSerializer.Deserialize<TResponse>(result, _options);
            }
            else
            {
                throw new ApiException(response.StatusCode, result);
            }
        }

        /// <summary>
        /// Serializes once and uses the same string as both the body and the log text, so what is
        /// logged matches what is sent.
        /// </summary>
        public Task<TResponse> PutAsync<TRequest, TResponse>(string endpoint, TRequest request, string authToken, Dictionary<string, string> parameters = null)
        {
            var serializedRequest = JsonSerializer.Serialize(request);
            var content = new StringContent(serializedRequest, Encoding.UTF8, "application/json");
            return PutAsync<TRequest, TResponse>(endpoint, request, authToken, content, parameters, serializedRequest);
        }

        /// <summary>
        /// The body is read only so that a failure can carry it in the ApiException; on success it
        /// is dropped and the status is returned.
        /// </summary>
        public async Task<HttpStatusCode> DeleteAsync(string endpoint, string authToken)
        {
            string url = _baseUrl + "/" + endpoint;
            using var message = new HttpRequestMessage(HttpMethod.Delete, url);

            SetHeaders(message, authToken, null, null, null);

            _logger?.LogDebug("Sending HTTP DELETE {correlationId} to {url}", _correlationId, url);

            var response = await _httpClient.SendAsync(message);

            // The status is logged for every response, before the body is read.
            _logger?.LogDebug("Received HTTP response code {statusCode} for DELETE {correlationId} from {url}", response.StatusCode, _correlationId, url);

            var stream = await response.Content.ReadAsStreamAsync();
            using var reader = new StreamReader(stream);
            var result = await reader.ReadToEndAsync();

            if (response.IsSuccessStatusCode)
            {
                return response.StatusCode;
            }
            else
            {
                throw new ApiException(response.StatusCode, result);
            }
        }

        /// <summary>
        /// The stream must support seeking, because it is rewound to the start, and the whole
        /// stream is then uploaded under formField with fileName. Optional request text is added as
        /// an extra plain-text part named "request".
        /// </summary>
        public async Task<TResponse> UploadFileAsync<TResponse>(string endpoint, Stream fileContents, string formField, string fileName, string authToken, string request = null)
        {
            string url = _baseUrl + "/" + endpoint;

            using var message = new HttpRequestMessage(HttpMethod.Post, url);

            SetHeaders(message, authToken, null, null, null);

            fileContents.Seek(0, SeekOrigin.Begin);

            // The multipart boundary is built from the local clock, formatted with the invariant
            // culture so its text doesn't depend on the current thread culture.
            var content = new MultipartFormDataContent("Upload----" + DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture));
            content.Add(new StreamContent(fileContents), formField, fileName);

            if (!string.IsNullOrEmpty(request))
            {
                content.Add(new StringContent(request), "request");
            }

            message.Content = content;

            var response = await _httpClient.SendAsync(message);
            var stream = await response.Content.ReadAsStreamAsync();
            using var reader = new StreamReader(stream);
            var result = await reader.ReadToEndAsync();

            // Every response is logged here with its body, whatever its status, and with no
            // request data.
            _logger?.LogDebug("Received HTTP response code {statusCode} for POST {correlationId} from {url}: {result}", response.StatusCode, _correlationId, url, result);

            if (response.IsSuccessStatusCode)
            {
                return string.IsNullOrEmpty(result) ? default(TResponse) : JsonSerializer.Deserialize<TResponse>(result, _options);
            }
            else
            {
                throw new ApiException(response.StatusCode, result);
            }
        }

        /// <summary>
        /// Each stream is rewound before it is added, so a stream that was already read is still
        /// sent whole. An empty files sequence produces a multipart body with no parts. There is no
        /// extra request part in this overload.
        /// </summary>
        public async Task<TResponse> UploadFilesAsync<TResponse>(string endpoint, IEnumerable<(Stream fileContents, string formField, string fileName)> files, string authToken)
        {
            string url = _baseUrl + "/" + endpoint;

            using var message = new HttpRequestMessage(HttpMethod.Post, url);

            SetHeaders(message, authToken, null, null, null);

            var content = new MultipartFormDataContent("Upload----" + DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture));

            foreach (var file in files)
            {
                file.fileContents.Seek(0, SeekOrigin.Begin);
                content.Add(new StreamContent(file.fileContents), file.formField, file.fileName);
            }

            message.Content = content;

            var response = await _httpClient.SendAsync(message);
            var stream = await response.Content.ReadAsStreamAsync();
            using var reader = new StreamReader(stream);
            var result = await reader.ReadToEndAsync();

            _logger?.LogDebug("Received HTTP response code {statusCode} for POST {correlationId} from {url}: {result}", response.StatusCode, _correlationId, url, result);

            if (response.IsSuccessStatusCode)
            {
                return string.IsNullOrEmpty(result) ? default(TResponse) : JsonSerializer.Deserialize<TResponse>(result, _options);
            }
            else
            {
                throw new ApiException(response.StatusCode, result);
            }
        }

        /// <summary>
        /// Same upload as the overload above, plus the request object as an extra JSON part after
        /// the files.
        /// </summary>
        public async Task<TResponse> UploadFilesAsync<TRequest, TResponse>(string endpoint, IEnumerable<(Stream fileContents, string formField, string fileName)> files, TRequest request, string authToken)
        {
            string url = _baseUrl + "/" + endpoint;

            using var message = new HttpRequestMessage(HttpMethod.Post, url);

            SetHeaders(message, authToken, null, null, null);

            var content = new MultipartFormDataContent("Upload----" + DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture));

            foreach (var file in files)
            {
                file.fileContents.Seek(0, SeekOrigin.Begin);
                content.Add(new StreamContent(file.fileContents), file.formField, file.fileName);
            }

            // Serialized with default options and added as a part with no form-field name, after
            // all the file parts.
            content.Add(new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json"));

            message.Content = content;

            var response = await _httpClient.SendAsync(message);
            var stream = await response.Content.ReadAsStreamAsync();
            using var reader = new StreamReader(stream);
            var result = await reader.ReadToEndAsync();

            _logger?.LogDebug("Received HTTP response code {statusCode} for POST {correlationId} from {url}: {result}", response.StatusCode, _correlationId, url, result);

            if (response.IsSuccessStatusCode)
            {
                return string.IsNullOrEmpty(result) ? default(TResponse) : JsonSerializer.Deserialize<TResponse>(result, _options);
            }
            else
            {
                throw new ApiException(response.StatusCode, result);
            }
        }

        /// <summary>
        /// Sends a PUT with no body and returns whatever status comes back; a non-success status is
        /// not thrown, and the response body is never read.
        /// </summary>
        public async Task<HttpStatusCode> PerformActionAsync(string endpoint, string authToken)
        {
            string url = _baseUrl + "/" + endpoint;
            using var message = new HttpRequestMessage(HttpMethod.Put, url);
            SetHeaders(message, authToken, null, null, null);
            var response = await _httpClient.SendAsync(message);
            _logger?.LogDebug("Received HTTP response code {statusCode} for PerformAction {correlationId} from {url}", response.StatusCode, _correlationId, url);

            return response.StatusCode;
        }

        /// <summary>
        /// With the default throwOnFail of false, a failure just returns its status. With
        /// throwOnFail true, the body is read only on failure, to build the ApiException.
        /// logRequest defaults to false here, unlike the POST overloads.
        /// </summary>
        public async Task<HttpStatusCode> PutAsync<TRequest>(string endpoint, TRequest request, string authToken, bool throwOnFail = false, bool logRequest = false)
        {
            string url = _baseUrl + "/" + endpoint;
            using var message = new HttpRequestMessage(HttpMethod.Put, url);
            SetHeaders(message, authToken, null, null, null);

            var serializedRequest = JsonSerializer.Serialize(request);
            var content = new StringContent(serializedRequest, Encoding.UTF8, "application/json");

            message.Content = content;

            if (logRequest)
            {
                LogRequest("PUT", url, request, serializedRequest);
            }

            var response = await _httpClient.SendAsync(message);
            _logger?.LogDebug("Received HTTP response code {statusCode} for PUT {correlationId} from {url}", response.StatusCode, _correlationId, url);

            if (!response.IsSuccessStatusCode && throwOnFail)
            {
                // The using blocks dispose the stream and reader while the exception leaves the
                // method.
                using (var stream = await response.Content.ReadAsStreamAsync())
                using (var reader = new StreamReader(stream))
                {
                    var result = await reader.ReadToEndAsync();
                    throw new ApiException(response.StatusCode, result);
                }
            }

            return response.StatusCode;
        }

        /// <summary>
        /// A null endpoint requests the base URL itself. Basic credentials apply only when
        /// authToken is null or empty. A successful non-empty body always goes through JSON
        /// deserialization, so for a string TResponse the body must be a JSON string literal.
        /// </summary>
        public async Task<TResponse> GetAsync<TResponse>(string endpoint, string authToken, Dictionary<string, string> parameters = null, string basicUsername = null, string basicPassword = null, bool logOutput = false, Dictionary<string, string> additionalHeaders = null)
        {
            string url = _baseUrl;
            if (endpoint != null)
            {
                url = url + "/" + endpoint;
            }

            if (parameters != null && parameters.Count > 0)
            {
                url = url + "?" + string.Join("&", parameters.Select(x => x.Key + "=" + HttpUtility.UrlEncode(x.Value)));
            }

            using var message = new HttpRequestMessage(HttpMethod.Get, url);

            SetHeaders(message, authToken, basicUsername, basicPassword, additionalHeaders);

            var response = await _httpClient.SendAsync(message);
            var stream = await response.Content.ReadAsStreamAsync();
            using var reader = new StreamReader(stream);
            var result = await reader.ReadToEndAsync();

            if (logOutput || !response.IsSuccessStatusCode)
            {
                // The failure log passes no request data, so LogResponse uses its shorter message
                // format.
                LogResponse(response.StatusCode, response.IsSuccessStatusCode, "GET", url, result, null);
            }

            if (response.IsSuccessStatusCode)
            {
                return string.IsNullOrEmpty(result) ? default(TResponse) : JsonSerializer.Deserialize<TResponse>(result, _options);
            }
            else
            {
                throw new ApiException(response.StatusCode, result);
            }
        }

        /// <summary>
        /// Returns the status of a GET without reading the body, without logging, and without
        /// throwing on failure.
        /// </summary>
        public async Task<HttpStatusCode> GetAsync(string endpoint, string authToken)
        {
            string url = _baseUrl + "/" + endpoint;

            using var message = new HttpRequestMessage(HttpMethod.Get, url);

            SetHeaders(message, authToken, null, null, null);

            var response = await _httpClient.SendAsync(message);

            return response.StatusCode;
        }

    }
}
