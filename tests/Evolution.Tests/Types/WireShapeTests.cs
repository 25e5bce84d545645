/*
 * Checks the JSON shapes of connector and media gateway contracts, whose wire names differ from
 * their C# names. Most fields travel in snake_case or camelCase, while a few keep their C# names.
 * Campaign activity events must also come back from JSON with type names embedded, carrying the
 * same ids and event fields.
 */
using System;
using System.Linq;
using Evolution.Platform.TextMessages.GenericConector;
using Evolution.Types.MediaGateways.GenericConnector;
using Evolution.Types.MediaGateways.MessagingAPI;
using JalveTix.Customers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Evolution.Tests.Types
{
    public class WireShapeTests
    {
        [Fact]
        public void Generic_connector_request_travels_under_its_DataMember_names()
        {
            // Message, Meta and the attachment list already exist on a new request, since the test
            // fills them without creating them.
            var request = new ReceiveRequestDTO();
            request.Message.MessageId = "m-1";
            request.Message.FromUserId = "u-ann";
            request.Message.Channel = 2;
            request.Message.Attachments.Add(new GenericMessageAttachment { Type = "file", FileName = "a.txt" });
            request.Meta.Credentials = "c-1";

            var json = JObject.Parse(JsonConvert.SerializeObject(request));

            // There must be exactly three top-level properties, including message_context_update,
            // which is never set here.
            Assert.Equal(new[] { "message", "message_context_update", "meta" }, json.Properties().Select(p => p.Name).OrderBy(n => n));
            Assert.Equal("m-1", (string)json["message"]["message_id"]);
            Assert.Equal("u-ann", (string)json["message"]["from_user_id"]);
            Assert.Equal(2, (int)json["message"]["channel"]);
            Assert.Equal("a.txt", (string)json["message"]["attachments"][0]["filename"]);
            Assert.Equal("c-1", (string)json["meta"]["credentials"]);
            // The C# name must not also appear, so each field is written once under its wire name.
            Assert.Null(json["message"]["MessageId"]);

            var response = JsonConvert.DeserializeObject<ReceiveResponseDTO>("{\"dialog_context\":{\"ivr\":{\"lang\":\"es\"}}}");
            // dialog_context reads into nested string-keyed lookups.
            Assert.Equal("es", response.DialogContext["ivr"]["lang"]);
            var attachment = JsonConvert.DeserializeObject<GetAttachmentResponseDTO>("{\"content\":\"AQI=\",\"mimeType\":\"image/png\"}");
            // Content arrives as base64 text and reads back as bytes.
            Assert.Equal(new byte[] { 1, 2 }, attachment.Content);
            Assert.Equal("image/png", attachment.mimeType);
        }

        [Fact]
        public void Media_gateway_contracts_travel_under_their_DataMember_names()
        {
            var incoming = JObject.FromObject(new SubmitIncomingMessage { Content = "hi", FromUserId = "u-ann", ProviderId = "p-1", Channel = 3 });
            // Channel keeps its C# name on the wire, while the other fields are snake_case.
            Assert.Equal(("hi", "u-ann", "p-1", 3), ((string)incoming["content"], (string)incoming["from_user_id"], (string)incoming["provider_id"], (int)incoming["Channel"]));
            // JObject lookup is case-sensitive, so this confirms the C# name "Content" is not
            // written.
            Assert.Null(incoming["Content"]);

            var info = JsonConvert.DeserializeObject<ConnectorInfoResponseDTO>("{\"id\":\"c-1\",\"isActive\":true,\"strategyDn\":\"5000\",\"chatTheme\":\"dark\"}");
            Assert.Equal(("c-1", true, "5000", "dark"), (info.Id, info.IsActive, info.StrategyDn, info.ChatTheme));

            var survey = JObject.FromObject(new SurveyRequestDTO { DialogID = "d-1", Namespace = "ns", Survey = new SurveyDTO { SurveyId = "s-1", FormInputs = new[] { new FormInput { InputId = "q1" } } } });
            // The survey and its fields are camelCase except InputId, which keeps its C# name.
            Assert.Equal(("d-1", "ns", "s-1", "q1"), ((string)survey["dialogId"], (string)survey["namespace"], (string)survey["survey"]["surveyId"], (string)survey["survey"]["formInputs"][0]["InputId"]));
        }

        [Fact]
        public void Campaign_activity_events_read_back_from_their_json()
        {
            // TypeNameHandling.All writes type names into the JSON, so the non-generic
            // DeserializeObject can rebuild the concrete event class for the cast.
            var settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.All };
            // The constructor takes the campaign id and then the customer id, as the read-back
            // asserts show.
            var updated = new CampaignActivityUpdated(3, 7);
            updated.Event.CustomerId = 7;
            updated.Event.Status = 2;
            updated.Event.TimeWindow = new TimeWindow(TimeSpan.FromHours(9), TimeSpan.FromHours(18));
            var added = new CampaignActivityAdded(3, 7);
            added.Event.List = 1;
            added.Event.MaxContacts = 4;

            var updatedBack = (CampaignActivityUpdated)JsonConvert.DeserializeObject(JsonConvert.SerializeObject(updated, settings), settings);
            var addedBack = (CampaignActivityAdded)JsonConvert.DeserializeObject(JsonConvert.SerializeObject(added, settings), settings);
            // A change base also reads from plain JSON that carries no type names.
            var changeBack = JsonConvert.DeserializeObject<CampaignActivityChangeBase>("{\"CampaignId\":3,\"Priority\":9}");

            Assert.Equal((7L, 3L, 7L, 2), (updatedBack.CustomerId, updatedBack.Event.CampaignId, updatedBack.Event.CustomerId, updatedBack.Event.Status.Value));
            Assert.Equal(TimeSpan.FromHours(18), updatedBack.Event.TimeWindow.EndTime);
            Assert.Equal((7L, 3L, 1, 4), (addedBack.CustomerId, addedBack.Event.CampaignId, addedBack.Event.List.Value, addedBack.Event.MaxContacts));
            Assert.Equal((3L, 9), (changeBack.CampaignId, changeBack.Priority.Value));
        }
    }
}
