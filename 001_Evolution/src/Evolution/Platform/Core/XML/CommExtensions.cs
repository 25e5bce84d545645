/*
 * Adapts a blocking request call into an observable and converts XML text to JSON. SendAsync wraps
 * SendRequestAndWait in Observable.Start, and TransformXmlToJSON parses the XML and serializes it
 * with Json.NET.
 */
using System;
using System.Reactive.Linq;
using ZALTEVAN.Comun;

namespace Evolution.Platform.Core.XML
{
    public static class CommExtensions
    {
        public static IObservable<string> SendAsync(this zaltevanComm me, long nInvokeId, string data, object oPreResponseDataObj = null)
        {
            // Observable.Start begins the call immediately on the default scheduler, not on
            // subscription. It emits the single reply, replays it to later subscribers, and
            // reports exceptions through OnError.
            return Observable.Start(() => me.SendRequestAndWait(nInvokeId, data, oPreResponseDataObj));
        }


        public static string TransformXmlToJSON(this string xml)
        {
            var doc = new System.Xml.XmlDocument();
            // With no resolver set, references to external resources in the XML are not fetched
            // while loading.
            doc.XmlResolver = null;
            // Malformed input throws XmlException here.
            doc.LoadXml(xml);
            string jsonText = Newtonsoft.Json.JsonConvert.SerializeXmlNode(doc);
            return jsonText;
        }
    }
}
