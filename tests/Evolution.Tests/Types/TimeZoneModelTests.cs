/*
 * Checks the time-zone model: DTOs converting into typed names and shift ids, the caption of a
 * custom shift, map items and their key length, and picking an import time range by settings name
 * and shift id.
 */
using System;
using JalveTix.Types.TZ;
using Xunit;

namespace Evolution.Tests.Types
{
    public class TimeZoneModelTests
    {
        static TZShift Shift(string olson) =>
            new TZShift(new TZShift_Id(3), olson, "CET", "+01:00", TimeSpan.FromHours(1), TimeSpan.Zero, null, null, "Romance Standard Time");

        static TZTimeRange Range(string name, long shift, int from, int upto)
        {
            // The rows come from storage, which sets the private setters.
            var r = new TZTimeRange();
            typeof(TZTimeRange).GetProperty("Name").SetValue(r, name);
            typeof(TZTimeRange).GetProperty("TimeZoneShiftId").SetValue(r, shift);
            typeof(TZTimeRange).GetProperty("HCallFrom").SetValue(r, from);
            typeof(TZTimeRange).GetProperty("HCallUpto").SetValue(r, upto);
            return r;
        }

        [Fact]
        public void Dtos_convert_to_the_typed_model()
        {
            // Convert wraps each string in its typed name and wraps the shift number in a shift
            // id.
            var zone = TZZoneName_DTO.Convert(new TZZoneName_DTO { CustomName = "Europe/Madrid", Class = "ES", IdTimeZoneShift = 3, DisplayName = "Madrid" });
            Assert.True(zone.CustomName.Equals(new TZCustomZoneName("Europe/Madrid")));
            Assert.True(zone.Class.Equals(new TZCustomZoneNameClass("ES")));
            Assert.Equal(new TZShift_Id(3), zone.IdTimeZoneShift);
            Assert.Equal("Madrid", zone.DisplayName);

            var fw = TZFrameWorkDTO.Convert(new TZFrameWorkDTO { ID = "x", DisplayName = "d", UTC_Shift = -7200, UTC_Shift_Str = "-02:00", IdTimeZoneShift = 9 });
            // UTC_Shift arrives as seconds, so -7200 becomes -2 hours.
            Assert.Equal(TimeSpan.FromHours(-2), fw.UTC_Shift);
            Assert.Equal("-02:00", fw.UTC_Shift_Str);
            Assert.Equal(new TZShift_Id(9), fw.IdTimeZoneShift);
        }

        [Theory]
        [InlineData("Madrid", "(+01:00) Madrid")]
        [InlineData("(UTC+01:00) Madrid", "(UTC+01:00) Madrid")]
        public void Custom_shift_caption_gets_the_shift_prefix_once(string caption, string label)
        {
            var custom = new TZCustomShift(Shift("Europe/Madrid"));
            // With no caption set, the text is the shift label followed by the zone name.
            Assert.Equal("(+01:00) Europe/Madrid", custom.ToString());
            custom.LabelZoneName = caption;
            // A caption that already carries a UTC prefix is kept as is, and a plain one gets the
            // "(+01:00) " prefix.
            Assert.Equal(label, custom.ToString());
            // The auxiliary label uses the abbreviation rather than the zone name.
            Assert.Equal("(+01:00) CET", custom.AuxLabelUTC);
        }

        [Fact]
        public void Map_items_with_and_without_key_serialize()
        {
            var item = new TZMapItem(new TZMapCode("PHONES"), "+34", new TZCustomZoneName("Europe/Madrid"), new TZCustomZoneNameClass("ES"));
            // KeyLen is the key's length, 3 for "+34". A null key gives 0, which is still written
            // to JSON.
            Assert.Equal(3, item.KeyLen);
            var dictionary = new TZMapItem(new TZMapCode("PHONES"), null, null, null);
            Assert.Equal(0, dictionary.KeyLen);
            Assert.Contains("\"KeyLen\":0", Newtonsoft.Json.JsonConvert.SerializeObject(dictionary));
        }

        [Fact]
        public void Time_range_is_picked_by_settings_name_and_shift()
        {
            var list = new TZTimeRangeList(new[] { Range("A", 3, 800, 2000), Range("B", 3, 900, 2100), Range("B", 4, 1000, 1800) })
            {
                SettingsForImport = "B"
            };
            // Shift 3 has ranges under both "A" and "B". With SettingsForImport set to "B", the B
            // row wins, so upto is 2100 rather than 2000.
            Assert.Equal(2100, list.Get(3).HCallUpto);
            Assert.Equal(1000, list.Get(4).HCallFrom);
            // A shift with no range gives null, not a fallback.
            Assert.Null(list.Get(5));
        }
    }
}
