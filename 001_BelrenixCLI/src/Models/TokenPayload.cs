/*
 * The token reply read during sign-in. Each JsonPropertyName overrides the shared camel-case
 * policy, so fields match the reply's snake_case keys.
 */
using System.Text.Json.Serialization;

namespace Belrenix.CLI.Models;

public class TokenPayload{
    
    [JsonPropertyName("access_token")]
    public string? AccessToken { get; init; }
    
    [JsonPropertyName("refresh_token")]
    public string? RefreshToken { get; init; }
    
    [JsonPropertyName("token_type")]
    public string? TokenType { get; init; }
    
    /// <summary>
    /// The expiry fields are non-nullable, so a key that is missing from the reply deserializes as
    /// 0.
    /// </summary>
    [JsonPropertyName("expires_in")]
    public long ExpiresIn { get; init; }
        
    [JsonPropertyName("refresh_token_expires_in")]
    public long RefreshTokenExpiresIn { get; init; }
}
