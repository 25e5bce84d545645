/*
 * Settings for issuing and checking JWTs: a signing secret, audience, issuer and token lifetime.
 * It also holds named overrides of the same shape, keyed by string.
 */
using JalveTix.Settings;
using JalveTix.Settings.Attributes;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace JalveTix.Types.Platform.Settings
{
  [AdvancedEditableConfigurationAttributte]
  public class EvolutionJWTConfig : IOverridable<EvolutionJWTConfig>
  {
    /// <summary>
    /// PasswordPropertyText asks property editors to mask the value when they show it.
    /// </summary>
    [DescriptionAttribute("JWT Secret key.")]
    [PasswordPropertyText(true)]
    public String SecretKey { get; set; }

    [DescriptionAttribute("JWT audience token field.")]
    [DefaultValue("Evolution")]
    public String AudienceToken { get; set; }

    [DescriptionAttribute("JWT issuer token field.")]
    [DefaultValue("EvoAuth")]
    public String IssuerToken { get; set; }

    [DescriptionAttribute("JWT authorization token expire time, ex: 365:00:00:00 ")]
    [DefaultValue(typeof(TimeSpan), "3650.00:00:00")]
    public TimeSpan DefaultAuthTokenExpireTime { get; set; }

    [DescriptionAttribute("JWT configuration overrides.")]
    [EditAsDictionaryStringEvolutionJWTConfig()]
    public Dictionary<string, EvolutionJWTConfig> Overrides
    { get; set; }

    public EvolutionJWTConfig()
    {
      SecretKey = @"Change me for a very long word!";

      AudienceToken = @"Evolution";
      IssuerToken = @"Evolution.APIGateway";                    
      // 3650 days is about ten years, the lifetime used when no other is given.
      DefaultAuthTokenExpireTime = TimeSpan.FromDays(3650);
      // Starts empty rather than null, so looking up an override needs no null check.
      Overrides = new Dictionary<string, EvolutionJWTConfig>();
    }
  }
}
