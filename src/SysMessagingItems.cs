using System;

namespace TORTEZA.SysMessagingItems
{
    public class AppointmentItem
    {
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public Recurrence RecurrenceObject { get; set; }
        public string RecurrenceString { get; set; }
    }

    public class TaskItem
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public Recurrence ObjectRecurrence { get; set; }
        public string Recurrence { get; set; }
    }

    public enum RecurrencePattern
    {
        Daily,
        Weekly,
        Monthly,
        Yearly
    }

    public enum RecSubType
    {
        SubTypeOne,
        SubTypeTwo
    }

    public enum MonthOfYear
    {
        January,
        February,
        March,
        April,
        May,
        June,
        July,
        August,
        September,
        October,
        November,
        December
    }

    public class Recurrence
    {
        public DateTime RecurrenceStartDate { get; set; }
        public DateTime RecurrenceEndDate { get; set; }
        public RecurrencePattern RecurrencePattern { get; set; }
        public Daily DailyRecurrence { get; set; }
        public Weekly WeeklyRecurrence { get; set; }
        public Monthly MonthlyRecurrence { get; set; }
        public Yearly YearlyRecurrence { get; set; }
    }

    public class Daily
    {
        public bool NoEndDate { get; set; }
        public bool EveryWeekDay { get; set; }
        public int Interval { get; set; }
    }

    public class Weekly
    {
        public bool NoEndDate { get; set; }
        public int Interval { get; set; }
        public string WeekDays { get; set; }
    }

    public class Monthly
    {
        public bool NoEndDate { get; set; }
        public int Interval { get; set; }
        public int DayOfMonth { get; set; }
        public int Week { get; set; }
        public RecSubType RecSubType { get; set; }
        public string Week_Day { get; set; }
        public string RepeatforUnit { get; set; }
    }

    public class Yearly
    {
        public bool NoEndDate { get; set; }
        public int Interval { get; set; }
        public int DayOfMonth { get; set; }
        public RecSubType RecSubType { get; set; }
        public string RepeatforUnit { get; set; }
        public MonthOfYear MonthOfYearEnum { get; set; }
        public DayOfWeek WeekDaysEnum { get; set; }
    }
}
