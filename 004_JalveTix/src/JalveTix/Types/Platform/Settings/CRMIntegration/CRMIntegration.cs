/*
 * Holds CRM connection endpoints and three string-keyed mappings that turn CRM-side names into
 * numeric or string values. The constructor fills in one sample entry for each mapping. It
 * implements IOverridable through an Overrides dictionary of further CRMIntegration instances.
 */
using JalveTix.Settings;
using JalveTix.Settings.Attributes;
using JalveTix.Settings.Services;
using System;
using System.Collections.Generic;

namespace JalveTix.Types.Platform.Settings.CRMIntegration
{
  public class CRMIntegration : IOverridable<CRMIntegration>
  {
    public ServiceEndpoint WSEndPoint { get; set; }
    public ServiceEndpoint WebAgentAPIEndPoint { get; set; }

    public Dictionary<string, long> CampaignMapping { get; set; }
    public Dictionary<string, string> AgentMapping { get; set; }
    public Dictionary<string, int> CallDispositionMapping { get; set; }


    /// <summary>
    /// Not set by the constructor, so it stays null until assigned.
    /// </summary>
    public Dictionary<string, CRMIntegration> Overrides
    { get; set; }

    public CRMIntegration()
    {
      // UriBuilder puts the user name and password into the user-info part of the resulting Uri,
      // so the credentials travel inside the endpoint address.
      WSEndPoint = new ServiceEndpoint()
      {
        ConnectionURIList = new Uri[] { new UriBuilder("http://client1.dummy.com")
          { UserName = "Myapikey", Password="Myapisecret"}.Uri }
      };


      WebAgentAPIEndPoint = new ServiceEndpoint()
      {
        ConnectionURIList = new Uri[] { new UriBuilder("http://localhost/Evolution/WebAgent/api/v1/")
          { UserName = "MyApi", Password="CHANGE_ME"}.Uri }
      };



      // Each mapping gets one entry that shows the expected key and value types.
      CampaignMapping = new Dictionary<string, long>()
      {
        { "SFCampaign", 100000001}
      };

      AgentMapping = new Dictionary<string, string>()
      {
        { "SFAgent", "AGENTE" }
      };

      CallDispositionMapping = new Dictionary<string, int>()
      {
        { "SFResolution", 100 }
      };
    }

  }
}
