/*
 * A serializable shift record that adds a label zone name and turns itself into a TZCustomShift
 * built from the base shift data.
 */
using System;
using System.Text;
using JalveTix.Types.TZ;

namespace JalveTix.TZ.Services.Storage
{
    [Serializable]
    class TZCustomShift_DTO : TZShift_DTO
    {

        public string LabelZoneName { get; protected set; }

        public TZCustomShift ToCustomTZShift()
        {
            return TZCustomShift_DTO.Convert(this);
        }

        public static TZCustomShift Convert(TZCustomShift_DTO dto)
        {
            TZCustomShift tzCustomShift = new TZCustomShift(dto.ToTZShift());
            // A null or empty label leaves the new TZCustomShift's own label untouched instead of
            // blanking it.
            if (!string.IsNullOrEmpty(dto.LabelZoneName))
            {
                tzCustomShift.LabelZoneName = dto.LabelZoneName;
            }
            return tzCustomShift;
        }
    }
}
