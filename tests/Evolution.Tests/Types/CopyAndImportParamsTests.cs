/*
 * Tests reflection-based object helpers (Copy, Nullify, ObjAction.Equals, CloneFrom), the mapping
 * of a web-service activity update to a scheduled activity, and the parsing of import-task
 * parameters by TaskParamsImportCampaign.TakeFrom. It also tests the JSON and CSV forms of
 * TZAssignOptions and PhoneAssignOptions. The expected values show which source values overwrite,
 * which are kept, which defaults fill gaps, and which inputs raise FormatException.
 */
using System;
using JalveTix.Types;
using JalveTix.Types.Phone;
using JalveTix.Types.TZ;
using JalveTix.Types.Utils;
using Xunit;
using WsActivityUpdate = JalveTix.WS.Customer.V1.ActivityUpdate_V1;

namespace Evolution.Tests.Types
{
    public class CopyAndImportParamsTests
    {
        /// <summary>
        /// Nullable properties show how Copy and Nullify treat null values. Items is a list, which
        /// shows that lists are not copied.
        /// </summary>
        public class Row
        {
            public string Name { get; set; }
            public int? Count { get; set; }
            public long? Total { get; set; }
            public DateTime? When { get; set; }
            public System.Collections.Generic.List<int> Items { get; set; }
        }

        /// <summary>
        /// Uses public fields instead of properties, because CloneFrom copies fields.
        /// </summary>
        public class Fields
        {
            public string Name;
            public int Count;
        }

        [Fact]
        public void Copy_keeps_destination_values_where_the_source_is_null_and_skips_lists()
        {
            // Source Count is null and When is unset, while Items holds one element.
            var src = new Row { Name = "a", Count = null, Total = 9, Items = new System.Collections.Generic.List<int> { 1 } };
            var dest = new Row { Name = "b", Count = 3, When = new DateTime(2020, 1, 1) };
            // Copy overwrites Name and Total, keeps the destination's Count of 3 and its When
            // because the source values are null, and leaves dest.Items null.
            src.Copy(dest);

            Assert.Equal("a", dest.Name);
            Assert.Equal(3, dest.Count);
            Assert.Equal(9, dest.Total);
            Assert.Equal(new DateTime(2020, 1, 1), dest.When);
            Assert.Null(dest.Items);
            // ObjAction.Equals compares values: the copied pair still differs, while two
            // separately built rows with the same values are equal.
            Assert.False(ObjAction.Equals(src, dest));
            Assert.True(ObjAction.Equals(new Row { Name = "x", Total = 1 }, new Row { Name = "x", Total = 1 }));

            // Nullify clears Name, Count and Total, but the test expects When to stay set.
            dest.Nullify();
            Assert.Null(dest.Name);
            Assert.Null(dest.Count);
            Assert.Null(dest.Total);
            Assert.NotNull(dest.When);
        }

        [Fact]
        public void CloneFrom_copies_public_fields_by_name()
        {
            var dest = new Fields();
            // CloneFrom takes the type whose fields are read, and then the source object.
            dest.CloneFrom(typeof(Fields), new Fields { Name = "n", Count = 4 });
            Assert.Equal("n", dest.Name);
            Assert.Equal(4, dest.Count);
        }

        [Fact]
        public void Ws_activity_update_becomes_a_scheduled_activity_with_all_its_values()
        {
            // Every field has a distinct value, so a swapped mapping would show. CustomerId
            // becomes the activity's Id.
            var update = new WsActivityUpdate { CustomerId = 10, CampaignId = 20, OriginalId = "o", List = 1, Status = 2, MaxAttempts = 3, AssignedAgent = 4 };
            var a = update.ZALTEVANScheduledActivity;
            Assert.Equal(10, a.Id);
            Assert.Equal(20, a.CampaignId);
            Assert.Equal("o", a.OriginalId);
            Assert.Equal(1, a.List);
            Assert.Equal(2, a.Status);
            Assert.Equal(3, a.MaxAttempts);
            Assert.Equal(4, a.AssignedAgent);
        }

        [Fact]
        public void TakeFrom_reads_the_import_task_parameters()
        {
            // The task's second constructor argument, 3, becomes IdUsuarioCreador. Parameters 1 to
            // 5 are the campaign id, IP address, start, end and max attempts. The dates use the
            // form yyyyMMdd HH:mm:ss. Parameters 6 and 7 are semicolon-separated key=value lists.
            var task = new EvoTaskParams("import", 3)
            {
                sParametro1 = "77",
                sParametro2 = "127.0.0.1",
                sParametro3 = "20240102 08:30:00",
                sParametro4 = "20240301 20:00:00",
                sParametro5 = "4",
                sParametro6 = "hcallfrom=800;OptionAssignTZ=2;TimeZoneID=15;MatchDictionary=ES;MatchColumn=zip",
                sParametro7 = "hcallupto=2100;timerangename=T1;OptionUnmatchedTZ=1",
            };
            var p = new TaskParamsImportCampaign();
            p.TakeFrom(task);

            Assert.Equal(77, p.CampaignId);
            Assert.Equal(3, p.IdUsuarioCreador);
            Assert.Equal("127.0.0.1", p.IPAddress);
            Assert.Equal(new DateTime(2024, 1, 2, 8, 30, 0), p.InicioCampaign);
            Assert.Equal(new DateTime(2024, 3, 1, 20, 0, 0), p.FinCampaign);
            Assert.Equal(4, p.MaxNumIntentos);
            // hcallfrom, hcallupto and timerangename are taken out of the key lists into their own
            // properties.
            Assert.Equal(800, p.HCallFrom);
            Assert.Equal(2100, p.HCallUpto);
            Assert.Equal("T1", p.TimeRangeName);
            // OptionsTZ holds the TZ keys from parameter 6. OptionUnmatchedTZ=1 from parameter 7
            // does not reach it (it shows 0), but it does reach OptionsPhone.
            Assert.Equal("OptionAssignTZ=2;TimeZoneID=15;MatchDictionary=ES;MatchColumn=zip;OptionUnmatchedTZ=0", p.OptionsTZ.ToCSV);
            Assert.Equal(1, p.OptionsPhone.OptionUnmatchedTZ);
        }

        [Fact]
        public void TakeFrom_without_optional_parameters_uses_defaults()
        {
            var p = new TaskParamsImportCampaign();
            // Only the campaign id is given, so every other value comes from the defaults.
            p.TakeFrom(new EvoTaskParams("import", 3) { sParametro1 = "5" });

            Assert.Equal(5, p.CampaignId);
            // Defaults: one attempt, an end more than 49 years ahead, OptionAssignTZ 0 and
            // TimeZoneID 0.
            Assert.Equal(1, p.MaxNumIntentos);
            Assert.True(p.FinCampaign > DateTime.Now.AddYears(49));
            Assert.Equal(0, p.OptionsTZ.OptionAssignTZ);
            Assert.Equal(0L, p.OptionsPhone.TimeZoneID.Value());
        }

        [Fact]
        public void TakeFrom_rejects_a_date_in_another_format()
        {
            var p = new TaskParamsImportCampaign();
            // A dash-separated date does not match the required format and raises FormatException.
            Assert.Throws<FormatException>(() => p.TakeFrom(new EvoTaskParams("import", 3) { sParametro1 = "5", sParametro3 = "2024-01-02" }));
        }

        [Fact]
        public void Assign_options_read_json_and_csv_alike()
        {
            // JSON keys match ignoring case, and a quoted "2" is accepted as a number. Keys that
            // are absent take defaults in the CSV: an empty MatchDictionary and OptionUnmatchedTZ
            // 0.
            var tz = TZAssignOptions.FromJSON("{\"OptionAssignTZ\":\"2\",\"timezoneid\":15,\"MatchColumn\":\"zip\"}");
            Assert.Equal("OptionAssignTZ=2;TimeZoneID=15;MatchDictionary=;MatchColumn=zip;OptionUnmatchedTZ=0", tz.ToCSV);
            // Reading the CSV back gives the same CSV.
            Assert.Equal(tz.ToCSV, TZAssignOptions.FromCSV(tz.ToCSV).ToCSV);
            // Formatted JSON: spaces and line breaks around keys and values are not part of them.
            Assert.Equal(tz.ToCSV, TZAssignOptions.FromJSON("{\n  \"OptionAssignTZ\": \"2\",\n  \"timezoneid\": 15,\n  \"MatchColumn\": \"zip\"\n}").ToCSV);

            var phone = PhoneAssignOptions.FromJSON("{\"OptionAssignTZ\":1,\"MatchDictionary\":\"ES\"}");
            // PhoneAssignOptions writes the same five keys, with TimeZoneID defaulting to 0.
            Assert.Equal("OptionAssignTZ=1;TimeZoneID=0;MatchDictionary=ES;MatchColumn=;OptionUnmatchedTZ=0", phone.ToCSV);
            Assert.Equal(phone.ToCSV, PhoneAssignOptions.FromCSV(phone.ToCSV).ToCSV);
            Assert.Equal(phone.ToCSV, PhoneAssignOptions.FromJSON("{ \"OptionAssignTZ\": 1, \"MatchDictionary\": \"ES\" }").ToCSV);
            // A non-numeric value for a numeric key raises FormatException.
            Assert.Throws<FormatException>(() => PhoneAssignOptions.FromCSV("OptionAssignTZ=x"));
        }
    }
}
