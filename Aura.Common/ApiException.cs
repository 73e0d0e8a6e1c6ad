/*
 * Defines an exception that carries an HTTP status code with its message. The message can come
 * from a tuple, a bare status, plain text, or any object serialized to camelCase JSON. Static
 * helpers throw it, defaulting to 400 Bad Request.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Text.Json;

namespace Aura.Common;

public class ApiException : Exception
{
    public HttpStatusCode ErrorCode { get; init; }
    
    public ApiException((HttpStatusCode statusCode, string error) data) : this(data.statusCode, data.error) { }

    /// <summary>
    /// With no message, the status enum's name becomes the message, for example "NotFound".
    /// </summary>
    public ApiException(HttpStatusCode statusCode) : base(statusCode.ToString())
    {
        ErrorCode = statusCode;
    }

    public ApiException(HttpStatusCode statusCode, string? errorMessage) : base(errorMessage)
    {
        ErrorCode = statusCode;
    }

    /// <summary>
    /// A string argument binds to the more specific string overload instead, so only non-string
    /// details are serialized.
    /// </summary>
    public ApiException(HttpStatusCode statusCode, object? errorDetails) 
        : this(statusCode, JsonSerializer.Serialize(errorDetails, new JsonSerializerOptions
        {
            PropertyNamingPolicy = JsonNamingPolicy.CamelCase
        }))
    { }

    [DoesNotReturn]
    public static void Throw(
        string errorMessage,
        HttpStatusCode statusCode = HttpStatusCode.BadRequest)
    {
        throw new ApiException(statusCode, errorMessage);
    }

    /// <summary>
    /// DoesNotReturnIf(true) lets flow analysis assume the condition was false after the call
    /// returns.
    /// </summary>
    public static void ThrowIfTrue(
        [DoesNotReturnIf(true)] bool condition,
        string errorMessage,
        HttpStatusCode statusCode = HttpStatusCode.BadRequest)
    {
        if (!condition) return;
        Throw(errorMessage, statusCode);
    }
}
