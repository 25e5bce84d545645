/*
 * Holds the customer fields submitted from outside, plus time-window helpers.
 * SubmittedCustomerCommonInfoDTO copies itself and merges updates through ObjAction.Copy. Its +
 * operator changes and returns the left operand instead of building a new object. TimeWindow holds
 * an optional start and end time of day and can be built from legacy HHMM integers, while
 * TimeWindowChange pairs two TimeSpanChange values that each record whether a time was given.
 * TimeWindowExtensions converts between TimeSpan and HHMM integers in both directions and attaches
 * a window to a CustomerCampaignActivityDTO.
 */
using JalveTix.Types.Utils;
using System;
using System.Collections.Generic;

namespace JalveTix.Customers
{
    // Not sending Owner and User properties 
    public class SubmittedCustomerCommonInfoDTO
    {
        public int TypeId						{ get; set; }
        public string Name 						{ get; set; }
        public string FLastName 				{ get; set; }
        public string SLastName				    { get; set; }
        public string Address 					{ get; set; }
        public string City 						{ get; set; }
        public string ZipCode					{ get; set; }
        public string State					    { get; set; }
        public string Country					{ get; set; }
        public string Phone					    { get; set; }
        public string Phone2					{ get; set; }
        public string Fax						{ get; set; }
        public string Email					    { get; set; }
        public string Email2					{ get; set; }
        public string Movil					    { get; set; }
        public string Movil2					{ get; set; }
        public DateTime? BirthOn				{ get; set; }
        public DateTime? CreatedOn			    { get; set; }
        public int? Language					{ get; set; }
        public string Remarks					{ get; set; }
        public string DocumentId				{ get; set; }
        public string FullName				    { get; set; }
        public string Company					{ get; set; }
        public char? Gender					    { get; set; }
        public string Text1					    { get; set; }
        public string Text2					    { get; set; }
        public string Text3					    { get; set; }
        public int? PrefChannel				    { get; set; }
        public int? Num1						{ get; set; }
        public int? Num2						{ get; set; }
        public int? Num3						{ get; set; }
        public TimeWindow TimeWindow			{ get; set; }

        public SubmittedCustomerCommonInfoDTO() {}

        /// <summary>
        /// Field copying is delegated to ObjAction.Copy, from obj onto the new instance.
        /// </summary>
        public SubmittedCustomerCommonInfoDTO(SubmittedCustomerCommonInfoDTO obj) { ObjAction.Copy(obj, this); }

        // Union operator
        public static SubmittedCustomerCommonInfoDTO operator+(SubmittedCustomerCommonInfoDTO lhs, SubmittedCustomerCommonInfoDTO rhs)
        {
            // lhs is modified in place and returned, so after c = a + b, c and a are the same
            // object carrying b's update.
            lhs.UpdateWith(rhs);
            return lhs;
        }


        /// <summary>
        /// Delegates to ObjAction.Copy with update as source and this instance as target.
        /// </summary>
        public void UpdateWith(SubmittedCustomerCommonInfoDTO update)
        {
            ObjAction.Copy(update, this);
        }
    }

    public class TimeWindowChange
    {
        public TimeSpanChange NewStartTime { get; set; }
        public TimeSpanChange NewEndTime { get; set; }

        public TimeWindowChange() {
            NewStartTime = new TimeSpanChange();
            NewEndTime = new TimeSpanChange();
        }

        /// <summary>
        /// A null time gives a TimeSpanChange with HasValue false, and a given time gives one with
        /// HasValue true.
        /// </summary>
        public TimeWindowChange(TimeSpan? startTime, TimeSpan? endTime)
        {
            if (!startTime.HasValue) {
                NewStartTime = new TimeSpanChange();
            } else {
                NewStartTime = new TimeSpanChange(startTime);
            }
            
            if (!endTime.HasValue) 
            { 
                NewEndTime = new TimeSpanChange(); 
            } else { 
                NewEndTime = new TimeSpanChange(endTime); 
            }
        }
    }

    public class TimeSpanChange
    {
        public TimeSpan? Value { get; set; }
        /// <summary>
        /// Set separately from Value: it stays false with Value null in the empty constructor, and
        /// mirrors the argument in the other constructor.
        /// </summary>
        public bool HasValue { get; set; }

        public TimeSpanChange() {
            HasValue = false;
        }

        public TimeSpanChange(TimeSpan? timespan)
        {
            HasValue = timespan.HasValue;
            Value = timespan.HasValue ? timespan : default(TimeSpan?);
        }

        
    }

    public class TimeWindow
    {
        public TimeSpan? StartTime { get; set; }
        public TimeSpan? EndTime { get; set; }
        
        public TimeWindow() {}

        public TimeWindow(TimeSpan? start_time, TimeSpan? end_time)
        {
            StartTime = start_time;
            EndTime = end_time;
        }

        /* CONVERT FROM LEGACY INPUTS (HHMM Fields) */
        public TimeWindow(int? llamar_desde, int? llamar_hasta)
        {
            // convertimos la hora validaamente
            if (llamar_desde.HasValue)
            {
                try {                      
                    // Example: 930 becomes 9:30. 2460 or a negative value throws inside
                    // FromHHMMFormat, the exception is swallowed, and StartTime stays null, the
                    // same as for a null input.
                    StartTime = StartTime.FromHHMMFormat(llamar_desde.GetValueOrDefault());
                } catch (Exception) {
                    StartTime = default(TimeSpan?);                     
                }
            }

            if (llamar_hasta.HasValue)
            {
                try {               
                    // Handled like the start time but independently of it, so one side can be null
                    // while the other is set.
                    EndTime = EndTime.FromHHMMFormat(llamar_hasta.GetValueOrDefault());
                } catch (Exception) {
                    EndTime = default(TimeSpan?);  
                }
            }
        }
    }

    public static class TimeWindowExtensions
    {
        public static void UpdateFromTimeWindow(this CustomerCampaignActivityDTO dto, TimeWindow tw)
        {
            // Stores the same TimeWindow reference, so later changes to tw show through the DTO.
            dto.TimeWindow = tw;
        }

        public static int AsLlamarDesde(this TimeSpan? timespan)
        {
            // A null time maps to 0, the start of the day in HHMM.
            return (timespan.HasValue)
                ? timespan.Value.AsLlamarDesde()
                : 0;
        }

        /// <summary>
        /// Example: 9:30 is 570 minutes, so 9 hours and 30 minutes give 930. Seconds are dropped,
        /// so 9:30:45 also gives 930. Spans of a day or more give hours above 23, e.g. 26 hours
        /// gives 2600.
        /// </summary>
        public static int AsLlamarDesde(this TimeSpan timespan)
        {
            var total_minutes = timespan.TotalMinutes;
            var total_hours = (int)Math.Floor(total_minutes/60.0);
            var min = (int)(total_minutes - (total_hours*60));
            return total_hours*100 + min;
        }

        public static int AsLlamarHasta(this TimeSpan? timespan)
        {
            // A null time maps to 2400, the end of the day in HHMM.
            return (timespan.HasValue)
                ? timespan.Value.AsLlamarHasta()
                : 2400;
        }

        /// <summary>
        /// Same arithmetic as AsLlamarDesde; only the null defaults of the nullable overloads
        /// differ.
        /// </summary>
        public static int AsLlamarHasta(this TimeSpan timespan)
        {
            var total_minutes = timespan.TotalMinutes;
            var total_hours = (int)Math.Floor(total_minutes/60.0);
            var min = (int)(total_minutes - (total_hours*60));
            return total_hours*100 + min;
        }

        public static TimeSpan FromHHMMFormat(this TimeSpan? ts, int hhmm_format)
        {
            //HH:MM
            var hour		= (int)Math.Floor(hhmm_format/100.0);
            // Example: 1745 gives hour 17 and minutes 45. -30 floors to hour -1 and then fails the
            // hour check below.
            var minutes     = hhmm_format - hour*100;
            // Hour 24 is accepted, so 2400 gives a 24-hour span; minutes must stay within 0 to 59.
            if (hour < 0 || hour > 24)              throw new ArgumentOutOfRangeException("Invalid hour");
            if (minutes < 0 || minutes > 59)        throw new ArgumentOutOfRangeException("Invalid minutes");

            // The incoming ts value is ignored; the result depends only on hhmm_format.
            ts = TimeSpan.FromHours(hour) + TimeSpan.FromMinutes(minutes);
            return (ts).Value;
        }

        public static TimeSpan FromHHMMFormat(this TimeSpan ts, int hhmm_format)
        {
            // Delegates to the nullable overload, so the same range checks and exceptions apply.
            ts = FromHHMMFormat((TimeSpan?)ts, hhmm_format);
            return ts;  
        }
    }
}
