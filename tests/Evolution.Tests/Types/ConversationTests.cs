/*
 * Covers the conversation id string form, flattening dialog context history, and the text form of
 * a text message. A ConversationID prints as colon-joined parts and parses back only from a
 * three-part value whose middle part is numeric and whose last part is a GUID. History flattening
 * keeps one value per variable, and a new TextMessage has no data entries or attachments.
 */
using System;
using System.Collections.Generic;
using Evolution.Platform.TextMessages;
using Evolution.Platform.TimeLine;
using JalveTix.Types.Activities.Dialog;
using Xunit;

namespace Evolution.Tests.Types
{
    public class ConversationTests
    {
        [Fact]
        public void ConversationID_value_prints_and_parses_back()
        {
            var guid = Guid.NewGuid();
            var id = new ConversationID("chat", 42, guid);

            // Value joins type name, numeric id and GUID with colons, and formatting the id with
            // "{0}" gives the same text.
            Assert.Equal("chat:42:" + guid, id.Value);
            Assert.Equal(id.Value, string.Format("{0}", id));

            var back = ConversationID.FromValue(id.Value);
            // The parsed parts come back as strings, so the numeric id returns as "42".
            Assert.Equal(("chat", "42", guid.ToString()), (back.TypeName, back.ID, back.GUID));
            // The two-part From gives a value without the GUID segment.
            Assert.Equal("chat:42", ConversationID.From("chat", 42).Value);
        }

        [Theory]
        [InlineData(null)]
        [InlineData("chat:42")]
        [InlineData("chat:x:6f9619ff-8b86-d011-b42d-00cf4fc964ff")]
        [InlineData("chat:42:not-a-guid")]
        public void ConversationID_FromValue_rejects_other_shapes(string value)
        {
            // Each malformed value gives null instead of an exception: null, a missing GUID part,
            // a non-numeric id, or a third part that is not a GUID.
            Assert.Null(ConversationID.FromValue(value));
        }

        [Fact]
        public void DataWithHistory_flattens_to_the_last_value_of_each_variable()
        {
            var history = new DataWithHistoryDTO();
            history.DialogContextWithHistory["ivr"] = new Dictionary<string, List<DialogContextValueDTO>>
            {
                ["lang"] = new List<DialogContextValueDTO>
                {
                    new DialogContextValueDTO { Value = "es", TStamp = new DateTime(2026, 1, 1) },
                    new DialogContextValueDTO { Value = "en", TStamp = new DateTime(2025, 1, 1) },
                },
                ["empty"] = new List<DialogContextValueDTO>(),
            };

            // "en" is the later list entry but has the earlier timestamp, so the flattened value
            // follows list position, not TStamp; a variable with an empty list flattens to null.
            var data = history.ToDataDTO();

            Assert.Equal("en", data.DialogContext["ivr"]["lang"]);
            Assert.Null(data.DialogContext["ivr"]["empty"]);
        }

        [Fact]
        public void TextMessage_built_with_its_fields_prints_and_starts_with_empty_lists()
        {
            var message = new TextMessage("Ann", "u-ann", "hello", "text/plain", "u-ann", "Ann", "topic", "u-bob", "m-1", new DateTime(2026, 1, 2), "d-1", "p-1");

            // ToString shows the dialog id, sender, recipient and content, and AttachCount is 0
            // because no attachment was added.
            Assert.Equal("DialogId[d-1] From[u-ann] To[u-bob] Content[hello] AttachCount[0]", message.ToString());
            Assert.Empty(message.Data);
            // The composite name puts the display name in double quotes, followed by the address
            // in angle brackets.
            Assert.Equal("\"Ann\" <u-ann>", message.GetFromCompositeName());
        }
    }
}
