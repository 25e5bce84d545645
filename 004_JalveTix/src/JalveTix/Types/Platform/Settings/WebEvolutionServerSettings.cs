/*
 * Declares the settings objects for web server authentication, session handling, antiforgery, the
 * chat widget and activities info. Each class sets its own defaults in its constructor and creates
 * its nested settings objects there, so a new Authentication already holds non-null EvoAuth,
 * WinAuth, OAuthOptions, SessionManagement and SecurityOptions instances. The Description,
 * DefaultValue and PasswordPropertyText attributes only describe properties to editors and
 * serializers that read component metadata. They never assign anything, so what a new instance
 * contains comes from its constructor alone.
 */
using JalveTix.Settings.Attributes;
using JalveTix.Settings;
using Evolution.Platform.Authentication;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;


namespace JalveTix.Types.Platform.Settings
{
    /// <summary>
    /// Implements IOverridable over its own type: Overrides maps string keys to further
    /// ActivitiesInfoConfig instances, and its attribute names an editor for that dictionary shape.
    /// The constructor sets only the token secret, so Overrides stays null until something assigns
    /// it.
    /// </summary>
    [AdvancedEditableConfigurationAttributte]
    public class ActivitiesInfoConfig : IOverridable<ActivitiesInfoConfig>
    {
        /// <summary>
        /// PasswordPropertyText(true) asks property grids to mask the value while it is edited; the
        /// stored string itself is not altered, and the same attribute is used on the other secret
        /// properties below.
        /// </summary>
        [Description("WebChat secret key to generate token (must match ActivitiesInfoToken key in WebChat's web.config)")]
        [PasswordPropertyText(true)]
        public string WebChatTokenSecret { get; set; }
        public ActivitiesInfoConfig()
        {
            this.WebChatTokenSecret = "Change me!";
        }

        [Description("ActivitiesInfo configuration overrides.")]
        [EditAsDictionaryStringActivitiesInfoConfig]
        public Dictionary<string, ActivitiesInfoConfig> Overrides { get; set; }
    }

    /// <summary>
    /// Groups the authentication switches with their settings objects. The three Enable flags are
    /// independent booleans, so nothing in this class prevents more than one login method from
    /// being on at once, and each settings object is created whatever its flag says.
    /// </summary>
    [EditableConfigurationAttributte]
    public class Authentication
    {

        [Description("Enables Evolution authentication.")]
        [DefaultValue(true)]
        public bool EnableEvoAuth { get; set; }
        [Description("Evolution authentication settings.")]
        [ConvertAsExpandableObject]
        public EvoAuth EvoAuth { get; set; }

        [Description("Enables Windows authentication.")]
        [DefaultValue(false)]
        public bool EnableWinAuth { get; set; }

        [Description("Enables OAUTH2 external authotization server.")]
        [DefaultValue(false)]
        public bool EnableOAuth { get; set; }

        [Description("OAuthOptions")]
        [ConvertAsExpandableObject]
        public OAuthOptions OAuthOptions { get; set; }

        [Description("Windows authentication settings.")]
        [ConvertAsExpandableObject]
        public WinAuth WinAuth { get; set; }

        [Description("Enables Agents to choose worktop.")]
        [DefaultValue(true)]
        public bool UserCanChooseWorktop { get; set; }
        [Description("Use host name as worktop.")]
        [DefaultValue(false)]
        public bool UseHostAsWorktopFallback { get; set; }


        [Description("Default login path, ej: /home/login")]
        [DefaultValue("/Account/Login")]
        public string LoginPath { get; set; }

        [Description("Session Management settings")]
        [ConvertAsExpandableObject]
        public SessionManagement SessionManagement { get; set; }

        [Description("Security options and settings")]
        [ConvertAsExpandableObject]
        public SecurityOptions SecurityOptions { get; set; }

        /// <summary>
        /// Constructor values follow the DefaultValue attributes above: Evo authentication on,
        /// Windows and OAuth off, worktop choice allowed, host fallback off, and the same login
        /// path. Editors that compare a value against its DefaultValue therefore do not show a
        /// freshly built object as modified.
        /// </summary>
        public Authentication()
        {
            this.EnableEvoAuth = true;
            this.EnableWinAuth = false;
            this.EnableOAuth = false;
            WinAuth = new WinAuth();
            EvoAuth = new EvoAuth();
            OAuthOptions = new OAuthOptions();
            UserCanChooseWorktop = true;
            UseHostAsWorktopFallback = false;
            LoginPath = "/Account/Login";
            SessionManagement = new SessionManagement();
            SecurityOptions = new SecurityOptions();
        }
    }

    /// <summary>
    /// Holds the login secret and the password rules; the constructor always creates a
    /// PasswordPolicy, so PasswordComplexity is non-null on a new instance.
    /// </summary>
    public class EvoAuth
    {
        [Description("Secret for evolution login security.")]
        [PasswordPropertyText(true)]
        public string Secret { get; set; }
        [Description("Password Complexity")]
        [ConvertAsExpandableObject]
        public PasswordPolicy PasswordComplexity { get; set; }

        public EvoAuth()
        {
            this.Secret = "<secret>";
            this.PasswordComplexity = new PasswordPolicy();
        }
    }
    /// <summary>
    /// Each Include flag is a separate switch for one character class. The constructor sets all
    /// four to false and the minimum length to 0, so a new policy starts with every requirement
    /// off.
    /// </summary>
    public class PasswordPolicy
    {
        [Description("Include Upper Case Characters")]
        [DefaultValue(false)]
        public bool IncludeUpperCaseCharacters { get; set; }
        [Description("Include Lower Case Characters")]
        [DefaultValue(false)]
        public bool IncludeLowerCaseCharacters { get; set; }
        [Description("Include Symbols")]
        [DefaultValue(false)]
        public bool IncludeSymbols { get; set; }

        [Description("Include Numbers")]
        [DefaultValue(false)]
        public bool IncludeNumbers { get; set; }
        [Description("Password Length")]
        [DefaultValue(4)]
        public int MinimumPasswordLenght { get; set; }

        public PasswordPolicy()
        {
            this.IncludeSymbols = false;
            this.IncludeNumbers = false;
            this.IncludeLowerCaseCharacters = false;
            this.IncludeUpperCaseCharacters = false;
            this.MinimumPasswordLenght = 0;
        }
    }

    /// <summary>
    /// Settings for Windows login. The constructor fills every string property, so none of them is
    /// null on a new instance; Group, Domain and DomainCookie start empty.
    /// </summary>
    public class WinAuth
    {
        [Description("Windows authentication service URI.")]
        [DefaultValue("/Evolution/WinAuth/Auth/TryLogin")]
        public string Uri { get; set; }
        [Description("Required Windows group.")]
        public string Group { get; set; }
        [Description("Required Windows domain.")]
        public string Domain { get; set; }
        [Description("Uses domain in login.")]
        [DefaultValue(false)]
        public bool UseDomainInLogin { get; set; }
        [Description("Secret for windows login security.")]
        [PasswordPropertyText(true)]
        public string Secret { get; set; }

        [Description("Domain for the cookie shared with WinAuth. It could be used in scenarios in which WinAuth is hosted out of Evolution machine.")]
        [DefaultValue("")]
        public string DomainCookie { get; set; }

        public WinAuth()
        {
            this.Uri = "/Evolution/WinAuth/Auth/TryLogin";
            this.Group = "";
            this.Domain = "";
            this.UseDomainInLogin = false;
            this.Secret = "<secret>";
            this.DomainCookie = string.Empty;
        }
    }

    /// <summary>
    /// OAuth/OpenID Connect client options. The redirect dictionaries are keyed by application
    /// name, and the constructor seeds both with the same two keys, Manager and WebAgent.
    /// ResponseType "id_token token" and Scope "openid profile" are OpenID Connect values that
    /// request an ID token plus an access token, with the openid and profile scopes.
    /// </summary>
    public class OAuthOptions
    {
        [Description("Authority server, i.e. Authority= 'http://server:5000/'")]
        [DefaultValue("https://localhost:44334/")]
        public string AuthorityUri { get; set; }
        [Description("OAuth ClientId.")]
        [DefaultValue("evolution")]
        public string ClientId { get; set; }
        [Description("OAuth ClientSecret.")]
        [PasswordPropertyText(true)]
        public string ClientSecret { get; set; }
        [Description("OAuth RedirectUris")]
        public Dictionary<string, string> RedirectUris { get; set; }
        [Description("OAuth PostLogoutRedirectUris.")]
        public Dictionary<string, string> PostLogoutRedirectUris { get; set; }

        [Description("OAuth ResponseType")]
        [DefaultValue("id_token token")]
        public string ResponseType { get; set; }
        [Description("OAuth Scope")]
        [DefaultValue("openid profile")]
        public string Scope { get; set; }
        [Description("OAuth Prompt")]
        public string Prompt { get; set; }
        [Description("OAuth AcrValues")]
        public string AcrValues { get; set; }
        [Description("UserName claim, default is 'sub'")]
        [DefaultValue("sub")]
        public string UserNameClaim { get; set; }
        [Description("User must have this claim to be authenticated into Evolution.")]
        public string MandatoryClaim { get; set; }
        [Description("User must have this claim value to be authenticated into Evolution.")]
        public string MandatoryClaimValue { get; set; }


        [Description("Token encryptation method.")]
        [DefaultValue("None")]
        public string TokenEncryptation { get; set; }

        [Description("Token encryptation secret.")]
        [PasswordPropertyText(true)]
        public string TokenEncryptationSecret { get; set; }


        [Description("Logout from identity when logout from Evolution app.")]
        [DefaultValue(false)]
        public bool LogoutFromOAuth { get; set; }

        public OAuthOptions()
        {
            AuthorityUri = "https://localhost:44334/";
            ClientId = "evolution";
            ClientSecret = "";
            RedirectUris = new Dictionary<string, string>();
            // Dictionary.Add throws ArgumentException on a repeated key, so each key can be added
            // only once here; replacing an entry afterwards needs the indexer.
            RedirectUris.Add("Manager", "http://localhost/Manager/Account/Login");
            RedirectUris.Add("WebAgent", "http://localhost/Evolution/WebAgent/Account/Login");

            // Uses the same keys as RedirectUris, so each application gets both a login target and
            // a logout target.
            PostLogoutRedirectUris = new Dictionary<string, string>();
            PostLogoutRedirectUris.Add("Manager", "http://localhost/Manager/Account/Logout");
            PostLogoutRedirectUris.Add("WebAgent", "http://localhost/Evolution/WebAgent/Account/Logout");

            ResponseType = "id_token token";
            Scope = "openid profile";
            Prompt = "";
            AcrValues = "";
            // "sub" is the standard subject identifier claim in OpenID Connect tokens.
            UserNameClaim = "sub";
            MandatoryClaim = "";
            MandatoryClaimValue = "";
            // Takes the string from TokenEncriptationTypes.None, which equals the DefaultValue
            // text on the property.
            TokenEncryptation = Types.Platform.Settings.TokenEncriptationTypes.None;
            TokenEncryptationSecret = "";
            LogoutFromOAuth = false;
        }
    }

    /// <summary>
    /// String constants for TokenEncryptation. That property is a plain string, so nothing
    /// restricts it to these two values. The fields are static readonly rather than const, so
    /// callers read them at run time instead of having them copied in at compile time.
    /// </summary>
    public class TokenEncriptationTypes
    {
        public TokenEncriptationTypes() { }

        public static readonly string None = "None";

        public static readonly string Aes = "Aes";

    }

    /// <summary>
    /// Both policies are plain strings rather than enums. The constructor picks Multiple and
    /// ShowManager, the same values as the DefaultValue attributes.
    /// </summary>
    public class SessionManagement
    {
        [Description("ConcurrentSessionPolicy: Multiple: Allow multiple sessions for a single user, Single: one session per user, new user will be rejected, SingleOverride: one session per user, new user overrides existing session")]
        [DefaultValue("Multiple")]
        public string ConcurrentSessionPolicy { get; set; }

        [Description("OnSessionEnd: ShowManager: Shows Manager login screen with a message explaining the reason why the session ended, ShowExternal: Shows the page that SignOut redirects")]
        [DefaultValue("ShowManager")]
        public string OnSessionEnd { get; set; }

        public SessionManagement()
        {
            ConcurrentSessionPolicy = "Multiple";
            OnSessionEnd = "ShowManager";
        }
    }

    /// <summary>
    /// The two lists start empty, so in the default ENABLED_WITH_WHITE_LIST mode no URL is excluded
    /// or explicitly included. As the descriptions state, matching is by substring and inclusion
    /// outranks exclusion. For example, with "/api/" excluded and "/api/login" included, a request
    /// to /api/login is still checked while /api/other bypasses the check.
    /// </summary>
    public class SecurityOptions
    {
        [Description("AntiforgeryMode: NONE(0), ENABLED(1), ENABLED_WITH_WHITE_LIST(2)")]
        [DefaultValue(EAntiforgeryMode.ENABLED_WITH_WHITE_LIST)]
        public EAntiforgeryMode AntiforgeryMode { get; set; }
        [Description("Antiforgery white list: if a URL contains any of the White Lista strings will bypass Antiforgery check. May be overriden by inclusion list")]
        public List<string> AntiforgeryExclusionList { get; set; }
        [Description("Antiforgery incluson list: if a URL contains any of the Inclusion Lista strings will be subject to Antiforgery check, event if it is in the exclusion list")]
        public List<string> AntiforgeryInclusionList { get; set; }

        /// <summary>
        /// Has no Description attribute; the constructor sets it to PER_SESSION, the same as its
        /// DefaultValue.
        /// </summary>
        [DefaultValue(EAntiForgeryCookieMode.PER_SESSION)]
        public EAntiForgeryCookieMode AntiForgeryCookieMode { get; set; }

        public SecurityOptions()
        {
            AntiforgeryMode = EAntiforgeryMode.ENABLED_WITH_WHITE_LIST;
            AntiforgeryExclusionList = new List<string>();
            AntiforgeryInclusionList = new List<string>();
            AntiForgeryCookieMode = EAntiForgeryCookieMode.PER_SESSION;
        }
    }


    /// <summary>
    /// AllowedOrigins is a list of origin strings, while AllowedHosts is a single string that
    /// defaults to "*". The constructor fills every property, including the nested
    /// UserNameAndPassword credentials object.
    /// </summary>
    [EditableConfigurationAttributte]
    public class ChatWidgetSettings
    {
        [Description("Allowed origins.")]
        public List<string> AllowedOrigins { get; set; }

        [Description("Allowed hosts.")]
        public string AllowedHosts { get; set; }

        [Description("ApiGatewayUrl.")]
        public string ApiGatewayUrl { get; set; }

        [Description("ApiGateway Url.")]
        public UserNameAndPassword UserNameAndPassword { get; set; }

        [Description("Secret.")]
        public string Secret { get; set; }

        [Description("DisableInputUntilAgentJoined.")]
        public bool DisableInputUntilAgentJoined { get; set; }

        [Description("MessagingVersion.")]
        public string MessagingVersion { get; set; }

        [Description("AllowedAttachmentFileExtensions.")]
        public string[] AllowedAttachmentFileExtensions { get; set; }
        public ChatWidgetSettings()
        {
            // The https and http forms of the same host and port are listed separately because
            // origins that differ in scheme are distinct.
            AllowedOrigins = new List<string> { "https://localhost:3000","http://localhost:3000","http://localhost" };
            AllowedHosts = "*";
            ApiGatewayUrl = "http://chat-gateway.example/Evolution/api/v2/";
            Secret = "";
            UserNameAndPassword = new UserNameAndPassword { ClientId = "webchat", UserName = "webchat", Password = "<password>" };
            DisableInputUntilAgentJoined = true;
            MessagingVersion = "1_1";
            // Every entry is lower case and includes the leading dot, so any comparison against
            // file names has to use that form.
            AllowedAttachmentFileExtensions = new string[]
        { ".wav", ".jpeg", ".jpg", ".png", ".aac", ".m4a", ".amr", ".mp3", ".ogg", ".mp4", ".pdf", ".doc", ".docx", ".xls", ".xlsx", ".ppt", ".pptx", ".txt"};
        }
    }
}
