/*
 * Types for a dialog contact entering a queue: the EnteringQueue event and the SkillSet it uses
 * for required skills. A SkillSet keeps Skill entries sorted by skill id and then by skill value.
 * FuncComparer turns the lambda that defines that order into the IComparer the SortedSet needs.
 */
using JalveTix.Types.Event;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace JalveTix.Types.Activities.Dialog
{
    public class Skill
    {
        public long SkillId { get; set; }

        public int SkillValue { get; set; } 
    }

    public class SkillSet
    {
        /// <summary>
        /// Wraps a Comparison delegate as an IComparer so a lambda can order a SortedSet.
        /// </summary>
        internal class FuncComparer<T> : IComparer<T>
        {
            readonly Comparison<T> comparison;

            public FuncComparer(Comparison<T> comparison)
            {
                this.comparison = comparison;
            }

            [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
            public int Compare(T x, T y)
            {
                return comparison(x, y);
            }
        }

        /// <summary>
        /// The public setter can replace the set with one that may not use this ordering.
        /// </summary>
        public SortedSet<Skill> Skills
        {
            get;
            set;
        }

        public SkillSet()
        {
            // Orders by SkillId, then by SkillValue for equal ids. Example: adding (2,5), (1,9)
            // and (2,3) yields (1,9), (2,3), (2,5). Adding (2,5) again is dropped as a duplicate,
            // so one id can appear with several values but never twice with the same value.
            Skills = new SortedSet<Skill>(new FuncComparer<Skill>((a, b) =>
            {
                if (a.SkillId == b.SkillId)
                {
                    return a.SkillValue.CompareTo(b.SkillValue);
                }

                return a.SkillId.CompareTo(b.SkillId);
            }));
        }
    }

    [Serializable]
    public class EnteringQueue : DomainEventBase
    {
        /// <summary>
        /// The only constructor sets nothing, so every property starts at its default until a
        /// caller assigns it. That default is null for the nullable and reference properties.
        /// </summary>
        public EnteringQueue()
        {
        }

        public DateTime StartTimeUTC
        {
            get;
            set;
        }

        public string Reason
        {
            get;
            set;
        }

        public long? CampaignId
        {
            get;
            set;
        }

        public long StrategyId
        {
            get;
            set;
        }

        public long? TransactionId
        {
            get;
            set;
        }

        public string State
        {
            get;
            set;
        }

        public string RoutePoint
        {
            get;
            set;
        }

        public string Dn
        {
            get;
            set;
        }

        public long? ContactId
        {
            get;
            set;
        }

        public long? SegmentId
        {
            get;
            set;
        }

        public long? CustomerId
        {
            get;
            set;
        }

        public int? StartingQueuePosition
        {
            get;
            set;
        }

        public int? Priority
        {
            get;
            set;
        }

        public int? Handicap
        {
            get;
            set;
        }

        public long? AgentId
        {
            get;
            set;
        }

        public long? StartingEWTSeconds
        {
            get;
            set;
        }

        public long? DocumentId
        {
            get;
            set;
        }

        public SkillSet RequiredSkillSet
        {
            get;
            set;
        }

        public string SkillAttribute
        {
            get;
            set;
        }
    }
}
