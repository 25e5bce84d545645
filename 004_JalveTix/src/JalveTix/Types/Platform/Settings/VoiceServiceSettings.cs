/*
 * Default configuration tree for a voice service: top-level URLs, an instance count and CORS
 * hosts; arrays of API instances, each with its ARI hosts, and of router instances; and nested
 * bridge, DTMF and sound settings. Every constructor fills its own properties, so a new
 * VoiceServiceSettings holds one API instance with one ARI host, one router instance and all
 * nested objects, none null. Some strings refer to other entries by id: DefaultApiInstance to an
 * ApiInstanceSettings.Id, DefaultAriHostId to an AriHostSettings.HostId, and DefaultRouterInstance
 * to a RouterInstanceSettings.Id. Nothing here checks that the target exists.
 */
using JalveTix.Settings;
using JalveTix.Settings.Attributes;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace JalveTix.Types.Platform.Settings
{
  [EditableConfigurationAttributte]
  public class VoiceServiceSettings
  {
    #region Public Properties
    /// <summary>
    /// These are arrays, not lists, so adding an instance means assigning a new array.
    /// </summary>
    [Description("Configuration settings for VoiceService API.")]
    public ApiInstanceSettings[] ApiInstances {get; set;}
    [Description("Configuration settings for EvoRouter instances.")]
    public RouterInstanceSettings[] RouterInstances {get; set;}
    [Description("Bridges Settings.")]
    [ConvertAsExpandableObject()]
    public BridgeSettings Bridge {get;set;}
    [Description("Dtmf Settings.")]
    [ConvertAsExpandableObject()]
    public DtmfSettings Dtmf {get;set;}
    [Description("Filepath of voiceservice sounds.")]
    [ConvertAsExpandableObject()]
    public Sounds Sounds { get; set; }
    [Description("Admin API URL")]
    [DefaultValue("http://localhost:38080/voice/")]
    public string VoiceApiUrl { get; set; }
    [Description("Admin API URL")]
    [DefaultValue("http://localhost:38080/voice_admin/v1/")]
    public string AdminApiUrl { get; set; }
    /// <summary>
    /// A plain count; nothing here ties it to the length of ApiInstances.
    /// </summary>
    [Description("Voice instance count")]
    [DefaultValue("1")]
    public int VoiceInstances { get; set; }
    [Description("Default Api instance.")]
    [DefaultValue("voice")]
    public string DefaultApiInstance {get; set;}
    [Description("Default Api instance.")]
    [DefaultValue("voicerouter1")]
    public string DefaultRouterInstance {get; set;}
    /// <summary>
    /// Each entry is a full origin with a scheme and an optional port. The defaults are the local
    /// host with and without the service port.
    /// </summary>
    [Description("Allowed hosts for CORS")]
    public List<string> CORSAllowedHosts { get; set; }
    #endregion

    #region Constructor-Destructor

    /// <summary>
    /// The default ids line up. DefaultApiInstance is voice1, the Id that a new ApiInstanceSettings
    /// gets. DefaultRouterInstance is voicerouter1, the Id of a new RouterInstanceSettings.
    /// </summary>
    public VoiceServiceSettings()
    {
      ApiInstances = new ApiInstanceSettings[]{ new ApiInstanceSettings() };
      RouterInstances = new RouterInstanceSettings[]{ new RouterInstanceSettings() };
      Bridge = new BridgeSettings();
      Dtmf = new DtmfSettings();
      Sounds = new Sounds();
      AdminApiUrl = "http://localhost:38080/voice_admin/v1/";
      VoiceApiUrl = "http://localhost:38080/voice/v1/";
      VoiceInstances = 1;
      DefaultApiInstance = "voice1";
      DefaultRouterInstance = "voicerouter1";
      CORSAllowedHosts = new List<string>() { "http://localhost", "http://localhost:38080" };
    }
    #endregion    
  }

  #region Api Instances
  /// <summary>
  /// One API instance: its Id, its base URI and the ARI hosts it can reach, with DefaultAriHostId
  /// choosing among them.
  /// </summary>
  [ConvertAsExpandableObject()]
  public class ApiInstanceSettings
  {
    [Description("VoiceService Id (base path in the host).")]
    [DefaultValue("voice1")]
    public string Id { get; set; }

    [Description("VoiceService API base URI.")]
    [DefaultValue("http://localhost:38080/voice1/")]
    public string BaseUri {get; set;}
    [Description("Default Ari Host.")]
    [DefaultValue("ariservice1")]
    public string DefaultAriHostId {get; set;}
    [Description("Configuration settings for Ariservice.")]
    public AriHostSettings[] AriHosts {get; set;}
    
    /// <summary>
    /// The single default AriHostSettings has HostId ariservice1, which matches DefaultAriHostId,
    /// so the default instance points at its own host.
    /// </summary>
    public ApiInstanceSettings()
    {
      Id = "voice1";
      DefaultAriHostId = "ariservice1";
      BaseUri = "http://localhost:38080/voice1/";
      AriHosts = new AriHostSettings[]{ new AriHostSettings() };
    }

    /// <summary>
    /// Gives the id, the base URI (labeled ApiHost) and the default host id; the ARI host list is
    /// not included.
    /// </summary>
    public override string ToString()
    {
      return $"Id='{Id}', ApiHost='{BaseUri}', DefaultAriHostId='{DefaultAriHostId}'";
    }
  }
  #endregion Api Instances

  #region Ari Instances
  /// <summary>
  /// Connection details for one ARI host: address, port, user, password and whether to use SSL/TLS.
  /// </summary>
  [ConvertAsExpandableObject()]
  public class AriHostSettings
  {
    [Description("Id for AriService.")]
    [DefaultValue("ariservice1")]
    public string HostId {get; set;}

    [Description("URL for AriService.")]
    [DefaultValue("scm")]
    public string Address {get; set;}
    
    /// <summary>
    /// An int, so only whole numbers fit; no port range is checked here.
    /// </summary>
    [Description("Port for AriService.")]
    [DefaultValue("8089")]
    public int Port {get; set;}
    
    [Description("User to autenticate in AriService.")]
    [DefaultValue("evolution")]
    public string User {get; set;}
    
    [Description("Password to autenticate in AriService.")]
    [DefaultValue("evolution")]
    public string Password {get; set;}

    [Description("Use SSL/TLS secure connection")]
    [DefaultValue("true")]
    public bool UseSsl { get; set; }

    public AriHostSettings()
    {
      HostId = "ariservice1";
      Address = "scm";
      Port = 8089;
      User = "evolution";
      Password = "CHANGE_ME";
      UseSsl = true;
    }

    /// <summary>
    /// Leaves out User and Password, so the text carries no credentials.
    /// </summary>
    public override string ToString()
    {
      return $"HostId='{HostId}', Address='{Address}', Port={Port}, UseSsl={UseSsl}";
    }
  }
  
  #endregion Ari Instances

  /// <summary>
  /// Five dial prefixes that mark kinds of calls, plus attempt counts and timing limits for
  /// starting and validating session calls.
  /// </summary>
  public class BridgeSettings
  {
    /// <summary>
    /// The prefixes are strings, so leading digits are kept. The defaults 884 to 888 differ from
    /// each other, but nothing here enforces that.
    /// </summary>
    [Description("Prefix of regular incoming call.")]
    [DefaultValue("888")]
    public string CallDevicePrefix {get; set;}
    [Description("Prefix for login agent incoming calls")]
    [DefaultValue("887")]
    public string CallLoginPrefix {get; set;}
    [Description("Prefix for incoming calls made by originate event")]
    [DefaultValue("886")]
    public string CallOriginatePrefix {get; set;}
    [Description("Prefix for adding quick action calls")]
    [DefaultValue("885")]
    public string CallAddBotPrefix { get; set; }
    [Description("Prefix for silenced dummy channels")]
    [DefaultValue("884")]
    public string SilencePrefix { get; set; }
    [Description("Enable silence dummy in session calls to avoid RTP timeout")]
    [DefaultValue("false")]
    public bool SilenceDummyEnabled {get; set;}
    [Description("Enable external session call validation")]
    [DefaultValue("true")]
    public bool OriginateValidationEnabled { get; set; }
    /// <summary>
    /// With the defaults, validation may take up to 5 attempts of 10 seconds each, about 50
    /// seconds, before the call is hung up.
    /// </summary>
    [Description("How many attempts to try for session call validation before hanging up the call (for originate mode)")]
    [DefaultValue("5")]
    public int OriginateValidationMaxAttempts { get; set; }
    [Description("How many seconds to wait per session call validation attempt (for originate mode)")]
    [DefaultValue("10")]
    public int OriginateValidationSecondsPerAttempt { get; set; }
    /// <summary>
    /// With the defaults, starting a session call gets up to 3 attempts of 20 seconds each, about
    /// 60 seconds in all.
    /// </summary>
    [Description("How many attempts to try to originate a session call")]
    [DefaultValue("3")]
    public int OriginateSessionCallMaxAttempts { get; set; }
    [Description("How many seconds to wait per session call originate attempt")]
    [DefaultValue("20")]
    public int OriginateSessionCallSecondsPerAttempt { get; set; }
    [Description("Whether to allow session calls in lazy mode")]
    [DefaultValue("false")]
    public bool AllowLazySessionCalls { get; set; }
    /// <summary>
    /// 3600 seconds is one hour. By its description it applies only in lazy mode, and
    /// AllowLazySessionCalls is false by default.
    /// </summary>
    [Description("In lazy session call mode, how many seconds should the session call be valid if no calls are established")]
    [DefaultValue("3600")]
    public int MaxSecondsToWaitForNextLazyCall { get; set; }
    public BridgeSettings()
    {
      CallDevicePrefix = "888";
      CallLoginPrefix = "887";
      CallOriginatePrefix = "886";
      CallAddBotPrefix = "885";
      SilencePrefix = "884";
      SilenceDummyEnabled = false;
      OriginateValidationEnabled = true;
      OriginateValidationMaxAttempts = 5;
      OriginateValidationSecondsPerAttempt = 10;
      OriginateSessionCallMaxAttempts = 3;
      OriginateSessionCallSecondsPerAttempt = 20;
      AllowLazySessionCalls = false;
      MaxSecondsToWaitForNextLazyCall = 3600;
    }
  }
  /// <summary>
  /// Sound resource names, each a string with a sound: prefix followed by a path.
  /// </summary>
  public class Sounds
  {
    [Description("Filepath of start/incoming sound.")]
    [DefaultValue("sound:zaltevan/interface-start")]
    public string InterfaceStartFileName { get; set; }
    [Description("Filepath of back sound.")]
    [DefaultValue("sound:zaltevan/interface-back")]
    public string InterfaceBackFileName { get; set; }
    [Description("Filepath of remove/out sound.")]
    [DefaultValue("sound:zaltevan/interface-remove")]
    public string InterfaceRemoveFileName { get; set; }
    [Description("Filepath of start/notification sound.")]
    [DefaultValue("sound:zaltevan/message-notification")]
    public string NotificationFileName { get; set; }
    [Description("Filepath of start botcall sound.")]
    [DefaultValue("sound:zaltevan/botcall-start")]
    public string BotcallStartFileName { get; set; }
    [Description("Filepath of end botcall sound.")]
    [DefaultValue("sound:zaltevan/botcall-ended")]
    public string BotcallEndedFileName { get; set; }
    [Description("Filepath of Validation key request.")]
    [DefaultValue("sound:press_pound_key_to_cont")]
    public string ValidationRequestFileName { get; set; }
    [Description("Filepath of Validation confirm recive.")]
    [DefaultValue("sound:pound_key_receive")]
    public string ValidationConfirmFileName { get; set; }
    [Description("Filepath of call from.")]
    [DefaultValue("sound:followme/call-from")]
    public string CallFrom { get; set; }
    /// <summary>
    /// Unlike the other entries, this value ends with a slash, so it names a path prefix rather
    /// than a single sound.
    /// </summary>
    [Description("Filepath of digits spell.")]
    [DefaultValue("sound:digits/")]
    public string Digits { get; set; }
    [Description("Filepath of call.")]
    [DefaultValue("sound:call")]
    public string Call { get; set; }
    [Description("Filepath of Has Been Disconnected.")]
    [DefaultValue("sound:has-been-disconnected")]
    public string HasBeenDisconnected { get; set; }
    [Description("Filepath of Hold/Retrieve event.")]
    [DefaultValue("sound:es/zaltevan/long-pop")]
    public string InterfaceHoldAndRetrieve { get; set; }
    /// <summary>
    /// Each property gets its literal value here; the DefaultValue attributes above set nothing.
    /// </summary>
    public Sounds()
    {
      InterfaceStartFileName = "sound:zaltevan/interface-start";
      InterfaceBackFileName = "sound:zaltevan/interface-back";
      InterfaceRemoveFileName = "sound:zaltevan/interface-remove";
      NotificationFileName = "sound:zaltevan/message-notification";
      InterfaceHoldAndRetrieve = "sound:zaltevan/long-pop";
      BotcallStartFileName = "sound:zaltevan/botcall-start";
      BotcallEndedFileName = "sound:zaltevan/botcall-ended";
      ValidationRequestFileName = "sound:press_pound_key_to_cont";
      ValidationConfirmFileName = "sound:pound_key_receive";
      CallFrom = "sound:followme/call-from";
      Digits = "sound:digits/";
      Call = "sound:call";
      HasBeenDisconnected = "sound:has-been-disconnected";
    }
  }
  #region Router Instances
  /// <summary>
  /// A router instance is identified by Id and has two ports, one for its HTTP server and one for
  /// FastAGI.
  /// </summary>
  [ConvertAsExpandableObject()]
  public class RouterInstanceSettings
  {
    [DefaultValue("voicerouter1")]
    [Description("EvoRouter Instance Id")]
    public string Id {get; set;}
    
    [DefaultValue("3665")]
    [Description("Http Server Port")]
    public int HttpServerPort {get;set;}
    
    [DefaultValue("4574")]
    [Description("FastAGI Port")]
    public int FastAGIPort {get; set;}
    
    public RouterInstanceSettings()
    {
      Id = "voicerouter1";
      HttpServerPort = 3665;
      FastAGIPort = 4574;
    }

    /// <summary>
    /// Prints the Id and the HTTP port only; FastAGIPort is left out.
    /// </summary>
    public override string ToString()
    {
      return $"Id='{Id}', HttpServerPort='{HttpServerPort}'";
    }
  }
  
  #endregion Router Instances

  /// <summary>
  /// DTMF timing values, all in milliseconds.
  /// </summary>
  [ConvertAsExpandableObject()]
  public class DtmfSettings
  {
    [Description("Default dtmf tone duration, in ms")]
    [DefaultValue("100")]
    public int DurationMs {get;set;}
    
    [Description("Default time to wait before sending dtmf tones, in ms")]
    [DefaultValue("0")]
    public int BeforeMs {get;set;}
    
    [Description("Default time to wait after sending dtmf tones, in ms")]
    [DefaultValue("0")]
    public int AfterMs {get;set;}
    
    [Description("Default interval between dtmf tones, in ms")]
    [DefaultValue("100")]
    public int IntervalMs {get;set;}

    /// <summary>
    /// With these defaults and the meanings in the descriptions, sending three digits takes 0 ms
    /// before, three 100 ms tones with two 100 ms gaps between them, and 0 ms after, 500 ms in all.
    /// </summary>
    public DtmfSettings()
    {
      DurationMs = 100;
      BeforeMs = 0;
      AfterMs = 0;
      IntervalMs = 100;
    }
  }

}
