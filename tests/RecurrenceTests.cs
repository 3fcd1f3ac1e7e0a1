using System;
using TORTEZA.SysMessagingItems;
using Xunit;

namespace TORTEZA.MessagingHelper.Tests
{
    public class RecurrenceTests
    {
        private static readonly DateTime m_start = new DateTime(2026, 1, 5, 9, 0, 0);
        private static readonly DateTime m_end = new DateTime(2026, 1, 5, 10, 0, 0);
        private static readonly DateTime m_until = new DateTime(2026, 3, 30);

        // Dates and times as the code prints them in the current culture.
        private static readonly string m_effective = " effective " + m_start.ToShortDateString();
        private static readonly string m_untilText = " until " + m_until.ToShortDateString();
        private static readonly string m_from = " from " + m_start.ToShortTimeString() + " to " + m_end.ToShortTimeString();

        private static string Describe(Recurrence p_recurrence)
        {
            p_recurrence.RecurrenceStartDate = m_start;
            p_recurrence.RecurrenceEndDate = m_until;
            AppointmentItem l_item = new AppointmentItem { Start = m_start, End = m_end, RecurrenceObject = p_recurrence };
            new MailManipulator().SetRecurrenceString(ref l_item);
            return l_item.RecurrenceString;
        }

        [Fact]
        public void Appointment_GetsItsSentence()
        {
            Recurrence l_recurrence = new Recurrence { RecurrencePattern = RecurrencePattern.Weekly, WeeklyRecurrence = new Weekly { Interval = 2, WeekDays = "1;3;5" } };

            Assert.Equal("Occurs every 2 weeks on Monday,Wednesday and Friday" + m_effective + m_untilText + m_from, Describe(l_recurrence));
        }

        [Fact]
        public void Daily_EveryNDaysUntilAnEndDate_AndEveryWeekday()
        {
            Recurrence l_everyThreeDays = new Recurrence { RecurrencePattern = RecurrencePattern.Daily, DailyRecurrence = new Daily { Interval = 3 } };
            Recurrence l_everyWeekday = new Recurrence { RecurrencePattern = RecurrencePattern.Daily, DailyRecurrence = new Daily { NoEndDate = true, EveryWeekDay = true } };

            Assert.Equal("Occurs every 3 days" + m_effective + m_untilText + m_from, Describe(l_everyThreeDays));
            Assert.Equal("Occurs every weekday" + m_effective + m_from, Describe(l_everyWeekday));
        }

        [Fact]
        public void Monthly_DayN_AndTheThirdWeekday()
        {
            Recurrence l_dayN = new Recurrence { RecurrencePattern = RecurrencePattern.Monthly, MonthlyRecurrence = new Monthly { NoEndDate = true, Interval = 2, DayOfMonth = 15, RecSubType = RecSubType.SubTypeOne } };
            Recurrence l_thirdWeekday = new Recurrence { RecurrencePattern = RecurrencePattern.Monthly, MonthlyRecurrence = new Monthly { NoEndDate = true, Interval = 1, Week = 3, Week_Day = "a.1;a.2;a.3;a.4;a.5", RecSubType = RecSubType.SubTypeTwo } };

            Assert.Equal("Occurs day 15 of every 2 months" + m_effective + m_from, Describe(l_dayN));
            Assert.Equal("Occurs the Third Weekday of every  months effective  " + m_start.ToShortDateString() + m_from, Describe(l_thirdWeekday));
        }

        [Fact]
        public void Yearly_MonthAndDay()
        {
            Recurrence l_recurrence = new Recurrence { RecurrencePattern = RecurrencePattern.Yearly, YearlyRecurrence = new Yearly { NoEndDate = true, Interval = 1, DayOfMonth = 15, MonthOfYearEnum = MonthOfYear.March, RecSubType = RecSubType.SubTypeOne } };

            Assert.Equal("Occurs every March 15" + m_effective + m_from, Describe(l_recurrence));
        }

        [Fact]
        public void Task_GetsItsSentenceInRecurrence()
        {
            object l_task = new TaskItem
            {
                StartDate = m_start,
                EndDate = m_end,
                ObjectRecurrence = new Recurrence { RecurrenceStartDate = m_start, RecurrencePattern = RecurrencePattern.Daily, DailyRecurrence = new Daily { NoEndDate = true, Interval = 1 } }
            };

            new MailManipulator().SetRecurrenceString(ref l_task);

            Assert.Equal("Occurs every day" + m_effective + m_from, ((TaskItem)l_task).Recurrence);
        }

        [Fact]
        public void AppointmentWithoutRecurrence_GetsNoSentenceAndLogsNoError()
        {
            AppointmentItem l_item = new AppointmentItem { Start = m_start, End = m_end, RecurrenceString = "old" };
            int l_errorsBefore = LogCapture.ErrorCount("MailManipulator ===> SetRecurrenceString ");

            new MailManipulator().SetRecurrenceString(ref l_item);

            Assert.Null(l_item.RecurrenceString);
            Assert.Equal(l_errorsBefore, LogCapture.ErrorCount("MailManipulator ===> SetRecurrenceString "));
        }
    }
}
