/*
 * Turns mail item data into output used elsewhere in this partial class. InterpretRtf builds an
 * RTF document from a parsed group, optionally converting embedded images and then deleting the
 * image files it wrote. release_attachment_Data deletes the temporary attachment files listed in
 * m_tempPathAttachment and then drops the list. SetRecurrenceString writes a readable sentence
 * such as "Occurs every 2 weeks on Monday and Friday ..." onto an appointment or task item, using
 * three helpers: MapWeekDays for weekly day lists, getWeekDays for monthly day names and
 * GetStringFromNumber for ordinal words. Errors go to the shared m_objLogFile logger, tagged with
 * CLASS_NAME.
 */
using TORTEZA.SysMessagingItems;

using Itenso.Rtf.Converter.Image;
using Itenso.Rtf.Interpreter;
using Itenso.Rtf.Parser;
using Itenso.Rtf.Support;

using System;
using Itenso.Rtf;
using System.IO;
using System.Runtime.CompilerServices;
using TORTEZA.MailExaminerCommon;

namespace TORTEZA.MessagingHelper
{
    public partial class MailManipulator
    {
        /// <summary>
        /// Builds an IRtfDocument from an already parsed RTF group and returns null if preparing
        /// the image settings throws. Image conversion runs only when the program settings ask for
        /// it. Any image files written during conversion are deleted again before returning, so the
        /// caller gets only the in-memory document.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Itenso.Rtf.IRtfDocument InterpretRtf(Itenso.Rtf.IRtfGroup p_rtfStructure, IRtfVisualImageAdapter p_imageAdapter)
        {
            IRtfDocument rtfDocument = null;
            RtfInterpreterListenerFileLogger fileLogger = null;

            // Settings are read from a new ProgramSettings instance on every call, so a change to
            // the image options takes effect on the next interpretation without any caching here.
            ProgramSettings program = new ProgramSettings();

            try
            {
                RtfImageConverter imageConv = null;
                // When SaveImage is off, imageConv stays null and BuildDoc is called without a
                // converter, so the document is built with no image conversion and the cleanup
                // loop below is skipped.
                if (program.SaveImage == true)
                {
                    RtfImageConvertSettings imageSettings = new RtfImageConvertSettings(p_imageAdapter);
                    imageSettings.ImagesPath = program.DestinationDirectory;

                    imageSettings.BackgroundColor = program.ImageBackgroundColor;

                    if (program.ExtendedImageScale == true)
                    {
                        // A scale extension of 0.5 is applied only when ExtendedImageScale is set;
                        // otherwise the converter's default scale is used.
                        imageSettings.ScaleExtension = 0.5f;
                    }

                    imageConv = new RtfImageConverter(imageSettings);
                }

                try
                {

                    // Both the logger and the converter passed here may be null. If BuildDoc or
                    // the cleanup throws, the empty catch below absorbs it and rtfDocument keeps
                    // whatever it held (null if BuildDoc itself failed), and nothing is logged for
                    // that failure.
                    rtfDocument = RtfInterpreterTool.BuildDoc(p_rtfStructure, fileLogger, imageConv);
                    
                    
                    // Walks every image the converter recorded and removes its file from
                    // ImagesPath, skipping entries whose file name is empty or whose file is no
                    // longer there, so converted images do not remain in the destination
                    // directory.
                    if (imageConv != null)
                        foreach (IRtfConvertedImageInfo convImage in imageConv.ConvertedImages)
                        {
                            if (!String.IsNullOrEmpty(convImage.FileName) && File.Exists(convImage.FileName))
                            {
                                File.Delete(convImage.FileName);
                            }
                        }
                }
                catch
                {                    
                }
            }
            catch (Exception objException)
            {
                // Only exceptions thrown outside the inner try (while the settings and converter
                // are being set up) reach this handler. They are logged with the stack trace and
                // the caller receives null.
                m_objLogFile.Error(objException.Message + "\n" + objException.StackTrace);
                return null;
            }

            return rtfDocument;
        }

        /// <summary>
        /// Deletes every temporary attachment path recorded in m_tempPathAttachment and then sets
        /// the field to null, so a second call does nothing and later code must rebuild the list
        /// before adding paths. Does nothing when the list is already null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void release_attachment_Data()
        {
            try {
                if (m_tempPathAttachment != null)
                {
                    foreach (string t in m_tempPathAttachment)
                    {
                        // Each deletion has its own catch, so a locked or missing file does not
                        // stop the remaining paths from being tried.
                        try
                        {
                            System.IO.File.Delete(t);
                        }
                        catch (Exception ex) { }
                    }
                }
                // The list is cleared even if some deletions failed, so any file that could not be
                // deleted is no longer tracked here.
                m_tempPathAttachment = null;
            }catch(Exception ex)
            {

            }
        }

        /// <summary>
        /// Builds a sentence from the item's recurrence data and stores it on the item:
        /// RecurrenceString for an appointment, Recurrence for a task. Any other object type leaves
        /// both locals null and the method returns without writing anything. The sentence is chosen
        /// by the pattern (daily, weekly, monthly, yearly), by whether the series has an end date,
        /// and by whether the interval is above 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetRecurrenceString(ref object p_objAppointmentItem)
        {
            TORTEZA.SysMessagingItems.Recurrence l_oRec = null;
            string l_sRecString = null;
            DateTime recurrenceStartDate,recurrenceEndDate;
            Daily recDaily = null;
            Weekly recWeekly = null;
            Monthly recmonthly = null;
            Yearly recYearly = null;
            string l_sTimeView = null;
            TORTEZA.SysMessagingItems.AppointmentItem l_oItem = null;
            TORTEZA.SysMessagingItems.TaskItem l_oTaskItem = null;
            try
            {
                // Only one of l_oItem or l_oTaskItem is set; which one is set decides where the
                // time range and recurrence object are read from and where the result is written
                // at the end.
                if (p_objAppointmentItem is AppointmentItem) l_oItem = (AppointmentItem)p_objAppointmentItem; else if (p_objAppointmentItem is TaskItem) l_oTaskItem = (TaskItem)p_objAppointmentItem;

            }
            catch (Exception ex) { }
            try
            {

                if (l_oItem != null)
                {
                    // The time range is built from the short time forms of start and end, for
                    // example "9:00 AM to 10:00 AM" in a culture that uses that format; it ends
                    // every sentence after "from".
                    l_sTimeView = l_oItem.Start.ToShortTimeString() + " to " + l_oItem.End.ToShortTimeString();
                    l_oRec = l_oItem.RecurrenceObject;
                }
                else if (l_oTaskItem != null)
                {
                    l_sTimeView = l_oTaskItem.StartDate.ToShortTimeString() + " to " + l_oTaskItem.EndDate.ToShortTimeString();
                    l_oRec = l_oTaskItem.ObjectRecurrence;
                }

                  
                if (l_oRec != null)
                {
                    // The pattern name is compared in lower case against four fixed names. Any
                    // other pattern, or a subtype not handled below, leaves l_sRecString null, and
                    // that null is still written to the item.
                    recurrenceStartDate = l_oRec.RecurrenceStartDate;
                    string l_sRec = l_oRec.RecurrencePattern.ToString();
                    if (l_sRec.ToLower().Equals("daily"))
                    {
                        recDaily = l_oRec.DailyRecurrence;
                        // Without an end date the sentence has only "effective <start>". With an
                        // end date, "until <end>" is added unless both dates fall on the same day.
                        if (recDaily.NoEndDate)
                        {
                            if (recDaily.EveryWeekDay)
                            {
                                l_sRecString = "Occurs every weekday effective " + recurrenceStartDate.ToShortDateString() + " from " + l_sTimeView;
                            }
                            else
                            {
                                int lInt = recDaily.Interval;
                                // An interval above 1 gives "Occurs every 3 days effective ..."
                                // for an interval of 3. An interval of 1, 0 or a negative number
                                // falls through to the plain "every day" wording.
                                if (lInt > 1)
                                    l_sRecString = "Occurs every " + lInt.ToString() + " days effective " + recurrenceStartDate.ToShortDateString() + " from " + l_sTimeView;
                                else
                                    l_sRecString = "Occurs every day effective " + recurrenceStartDate.ToShortDateString() + " from " + l_sTimeView;
                            }
                        }
                        else
                        {
                            recurrenceEndDate = l_oRec.RecurrenceEndDate;
                            

                            if (recDaily.EveryWeekDay)
                            {
                                // Start and end are compared by their short date strings, so two
                                // times on the same calendar day count as equal and the sentence
                                // drops the effective/until dates entirely.
                                if (recurrenceStartDate.ToShortDateString() != recurrenceEndDate.ToShortDateString())
                                    l_sRecString = "Occurs every weekday effective " + recurrenceStartDate.ToShortDateString() + " until " + recurrenceEndDate.ToShortDateString() + " from " + l_sTimeView;
                                else
                                    l_sRecString = "Occurs every weekday from " + l_sTimeView;

                            }
                            else
                            {
                                int lInt = recDaily.Interval;
                                if (lInt > 1)
                                {
                                    if (recurrenceStartDate.ToShortDateString() != recurrenceEndDate.ToShortDateString())
                                        l_sRecString = "Occurs every " + lInt.ToString() + " days effective " + recurrenceStartDate.ToShortDateString() + " until " + recurrenceEndDate.ToShortDateString() + " from " + l_sTimeView;
                                    else
                                        l_sRecString = "Occurs every " + lInt.ToString() + " days from " + l_sTimeView;

                                }
                                else
                                {
                                    if (recurrenceStartDate.ToShortDateString() != recurrenceEndDate.ToShortDateString())
                                        l_sRecString = "Occurs every day effective " + recurrenceStartDate.ToShortDateString() + " until " + recurrenceEndDate.ToShortDateString() + " from " + l_sTimeView;
                                    else
                                        l_sRecString = "Occurs every day from " + l_sTimeView;
                                }
                            }
                        }
                    }
                    else if (l_sRec.ToLower().Equals("weekly"))
                    {
                        recWeekly = l_oRec.WeeklyRecurrence;

                        int lInt = recWeekly.Interval;
                        string lsWeekDays = recWeekly.WeekDays;
                        // Replaces the weekly day codes with joined names; for example "1;3;5"
                        // becomes "Monday,Wednesday and Friday", which the sentences below embed
                        // after "on" or after "every".
                        MapWeekDays(ref lsWeekDays);

                        if (recWeekly.NoEndDate)
                        {
                            if (lInt > 1)
                                l_sRecString = "Occurs every " + lInt.ToString() + " weeks on " + lsWeekDays + " effective " + recurrenceStartDate.ToShortDateString() + " from " + l_sTimeView;
                            else
                                l_sRecString = "Occurs every " + lsWeekDays + " effective " + recurrenceStartDate.ToShortDateString() + " from " + l_sTimeView;
                        }
                        else
                        {
                            recurrenceEndDate = l_oRec.RecurrenceEndDate;
                            if (lInt > 1)
                            {
                                if (recurrenceStartDate.ToShortDateString() != recurrenceEndDate.ToShortDateString())
                                    l_sRecString = "Occurs every " + lInt.ToString() + " weeks on " + lsWeekDays + " effective " + recurrenceStartDate.ToShortDateString() + " until " + recurrenceEndDate.ToShortDateString() + " from " + l_sTimeView;
                                else
                                    l_sRecString = "Occurs every " + lInt.ToString() + " weeks on " + lsWeekDays + " from " + l_sTimeView;
                            }
                            else
                            {
                                if (recurrenceStartDate.ToShortDateString() != recurrenceEndDate.ToShortDateString())
                                    l_sRecString = "Occurs every " + lsWeekDays + " effective " + recurrenceStartDate.ToShortDateString() + " until " + recurrenceEndDate.ToShortDateString() + " from " + l_sTimeView;
                                else
                                    l_sRecString = "Occurs every " + lsWeekDays + " from " + l_sTimeView;
                            }
                        }
                    }
                    else if (l_sRec.ToLower().Equals("monthly"))
                    {
                        recmonthly = l_oRec.MonthlyRecurrence;
                        // Monthly patterns have two shapes: SubTypeOne names a day number ("Occurs
                        // day 15 of every 2 months ..."), and SubTypeTwo names an ordinal weekday
                        // ("Occurs the Second Tuesday ..."). Any other subtype produces no
                        // sentence.
                        TORTEZA.SysMessagingItems.RecSubType recSubType = recmonthly.RecSubType;
                        int lInt = recmonthly.Interval;



                        if (recmonthly.NoEndDate)
                        {

                            if (recSubType == RecSubType.SubTypeOne)
                            {
                                if (lInt > 1)
                                {
                                    l_sRecString = "Occurs day " + recmonthly.DayOfMonth + " of every " + lInt.ToString() + " months effective " + recurrenceStartDate.ToShortDateString() + " from " + l_sTimeView;
                                }
                                else
                                {
                                    l_sRecString = "Occurs day " + recmonthly.DayOfMonth + " of every months effective " + recurrenceStartDate.ToShortDateString() + " from " + l_sTimeView;
                                }
                            }
                            else if (recSubType == RecSubType.SubTypeTwo)
                            {
                                // When no ordinal word is stored, one is derived from the Week
                                // number and written back onto the monthly recurrence object, so
                                // later reads of RepeatforUnit see the derived word. For example,
                                // Week 2 gives "Second ", and any Week of 5 to 7 gives "Last ".
                                if (recmonthly.RepeatforUnit == null)
                                {
                                    recmonthly.RepeatforUnit = GetStringFromNumber(recmonthly.Week);
                                }
                                if (lInt > 1)
                                {
                                    string l_Day = "";
                                    // getWeekDays passes day names through unchanged or decodes
                                    // numbered entries, then reduces the five working days to
                                    // "Weekday" and Saturday plus Sunday to "Weekend".
                                    l_Day = getWeekDays(recmonthly.Week_Day);
                                    l_sRecString = "Occurs the " + recmonthly.RepeatforUnit + " " + l_Day + " of every " + lInt.ToString() + " months effective " + recurrenceStartDate.ToShortDateString() + " from " + l_sTimeView;

                                }
                                else
                                {
                                    string l_Day = "";
                                    l_Day = getWeekDays(recmonthly.Week_Day);
                                    l_sRecString = "Occurs the " + recmonthly.RepeatforUnit + l_Day + " of every  months effective  " + recurrenceStartDate.ToShortDateString() + " from " + l_sTimeView;
                                }
                            }
                        }

                        else
                        {
                            recurrenceEndDate = l_oRec.RecurrenceEndDate;
                            if (recSubType == RecSubType.SubTypeOne)
                            {
                                if (lInt > 1)
                                {
                                    if (recurrenceStartDate.ToShortDateString() != recurrenceEndDate.ToShortDateString())
                                        l_sRecString = "Occurs day " + recmonthly.DayOfMonth + " of every " + lInt.ToString() + " months effective " + recurrenceStartDate.ToShortDateString() + " until " + recurrenceEndDate.ToShortDateString() + " from " + l_sTimeView;
                                    else
                                        l_sRecString = "Occurs day " + recmonthly.DayOfMonth + " of every " + lInt.ToString() + " months from " + l_sTimeView;
                                }
                                else
                                {
                                    if (recurrenceStartDate.ToShortDateString() != recurrenceEndDate.ToShortDateString())
                                        l_sRecString = "Occurs day " + recmonthly.DayOfMonth + " of every  months effective " + recurrenceStartDate.ToShortDateString() + " until " + recurrenceEndDate.ToShortDateString() + " from " + l_sTimeView;
                                    else
                                        l_sRecString = "Occurs day " + recmonthly.DayOfMonth + " of every  months from " + l_sTimeView;
                                }
                            }
                            else if (recSubType == RecSubType.SubTypeTwo)
                            {
                                if (recmonthly.RepeatforUnit == null)
                                {
                                    // This is the same fill-in as in the no-end-date branch; both
                                    // branches must keep it so that an unset ordinal is derived
                                    // the same way whether or not the series ends.
                                    recmonthly.RepeatforUnit = GetStringFromNumber(recmonthly.Week);
                                }
                                if (lInt > 1)
                                {
                                    string l_Day = "";
                                    l_Day = getWeekDays(recmonthly.Week_Day);

                                    if (recurrenceStartDate.ToShortDateString() != recurrenceEndDate.ToShortDateString())
                                        l_sRecString = "Occurs the " + recmonthly.RepeatforUnit + " " + l_Day + " of every " + lInt.ToString() + " months effective " + recurrenceStartDate.ToShortDateString() + " until " + recurrenceEndDate.ToShortDateString() + " from " + l_sTimeView;
                                    else
                                        l_sRecString = "Occurs the " + recmonthly.RepeatforUnit + " " + l_Day + " of every " + lInt.ToString() + " months from " + l_sTimeView;

                                }
                                else
                                {
                                    string l_Day = "";
                                    l_Day = getWeekDays(recmonthly.Week_Day);
                                    if (recurrenceStartDate.ToShortDateString() != recurrenceEndDate.ToShortDateString())
                                        l_sRecString = "Occurs the " + recmonthly.RepeatforUnit + " " + l_Day + " of every  months effective " + recurrenceStartDate.ToShortDateString() + " until " + recurrenceEndDate.ToShortDateString() + " from " + l_sTimeView;
                                    else
                                        l_sRecString = "Occurs the " + recmonthly.RepeatforUnit + " " + l_Day + " of every  months from " + l_sTimeView;
                                }
                            }
                        }
                    }
                    else if (l_sRec.ToLower().Equals("yearly"))
                    {
                        recYearly = l_oRec.YearlyRecurrence;
                        int lInt = recYearly.Interval;
                        // Yearly sentences use the month and weekday enum names as text. Unlike
                        // the monthly case, any subtype other than SubTypeOne takes the
                        // ordinal-weekday form, and RepeatforUnit is used as stored, without the
                        // Week-based fill-in.
                        TORTEZA.SysMessagingItems.RecSubType recSubType = recYearly.RecSubType;

                        if (recYearly.NoEndDate)
                        {
                            if (recSubType == RecSubType.SubTypeOne)
                            {
                                l_sRecString = "Occurs every " + recYearly.MonthOfYearEnum.ToString() + " " + recYearly.DayOfMonth + " effective " + recurrenceStartDate.ToShortDateString() + " from "+l_sTimeView;
                            }
                            else
                            {
                                l_sRecString = "Occurs the " + recYearly.RepeatforUnit + " " + recYearly.WeekDaysEnum.ToString() + " of " + recYearly.MonthOfYearEnum.ToString() + " effective " + recurrenceStartDate.ToShortDateString() + " from "+l_sTimeView;
                            }
                        }
                        else
                        {
                            recurrenceEndDate = l_oRec.RecurrenceEndDate;
                            if (recSubType == RecSubType.SubTypeOne)
                            {
                                if (recurrenceStartDate.ToShortDateString() != recurrenceEndDate.ToShortDateString())
                                    l_sRecString = "Occurs every " + recYearly.MonthOfYearEnum.ToString() + " " + recYearly.DayOfMonth + " effective " + recurrenceStartDate.ToShortDateString() + " until "+recurrenceEndDate.ToShortDateString()+" from "+l_sTimeView;
                                else
                                    l_sRecString = "Occurs every " + recYearly.MonthOfYearEnum.ToString() + " " + recYearly.DayOfMonth + " from "+l_sTimeView;
                            }
                            else
                            {
                                if (recurrenceStartDate.ToShortDateString() != recurrenceEndDate.ToShortDateString())
                                    l_sRecString = "Occurs the " + recYearly.RepeatforUnit + " " + recYearly.WeekDaysEnum.ToString() + " of " + recYearly.MonthOfYearEnum.ToString() + " effective " + recurrenceStartDate.ToShortDateString() + " until "+recurrenceEndDate.ToShortDateString()+" from "+l_sTimeView;
                                else
                                    l_sRecString = "Occurs the " + recYearly.RepeatforUnit + " " + recYearly.WeekDaysEnum.ToString() + " of " + recYearly.MonthOfYearEnum.ToString() + " from "+l_sTimeView;
                            }
                        }
                    }
                }
                // This write happens only if nothing above threw. On an exception, the handler
                // below logs it and the item keeps its previous recurrence text; on an unmatched
                // pattern, the item's text is set to null.
                if (l_oItem != null)
                    l_oItem.RecurrenceString = l_sRecString;
                else if (l_oTaskItem != null)
                    l_oTaskItem.Recurrence = l_sRecString;
                    
            }
            catch (Exception objExcep)
            {
                // Any error while reading the recurrence fields or formatting the dates is logged
                // with the exception and is not passed on to the caller.
                m_objLogFile.Error(CLASS_NAME + " ===> SetRecurrenceString ", objExcep);
            }
            l_oRec = null;
            l_sRecString = null;
            recDaily = null;
            recWeekly = null;
            recmonthly = null;
            recYearly = null;
            l_sTimeView = null;
        }


        /// <summary>
        /// Widens the typed appointment to object so the general overload's type test picks the
        /// appointment branch. The general overload never assigns its ref parameter, so nothing has
        /// to be copied back into p_objAppointmentItem. Exceptions are absorbed here as well.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetRecurrenceString(ref TORTEZA.SysMessagingItems.AppointmentItem p_objAppointmentItem)
        {
            try
            {
                Object l_oItem = p_objAppointmentItem;
                SetRecurrenceString(ref l_oItem);
            
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// Returns a display form of a monthly weekday value. It returns an empty string if the
        /// input is null, and it returns the text built so far if an entry cannot be parsed; in
        /// both cases the error is logged first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string getWeekDays(string p_WeekDays)
        {
            string l_Days = "";
            try
            {
                // If any English day name or the words Weekday or WeekendDay appear anywhere in
                // the input, the input is taken to be already readable and is kept as it is.
                if (p_WeekDays.Contains("Monday") || p_WeekDays.Contains("Tuesday") || p_WeekDays.Contains("Wednesday") || p_WeekDays.Contains("Thursday") || p_WeekDays.Contains("Friday") || p_WeekDays.Contains("Saturday") || p_WeekDays.Contains("Sunday") || p_WeekDays.Contains("Weekday") || p_WeekDays.Contains("WeekendDay"))
                {
                    l_Days = p_WeekDays;
                }
                else
                {
                    // Otherwise the input is read as entries separated by ';', each with a '.'
                    // whose second part is a day digit from 0 (Sunday) to 6 (Saturday). For
                    // example, "x.1;x.3" builds "Monday;Wednesday;".
                    string[] weekdays = p_WeekDays.Split(';');
                    foreach (string day in weekdays)
                    {
                        string[] arrday = day.Split('.');
                        // An entry without a '.' has no second element, so this indexer throws.
                        // Control jumps to the catch, and the days collected before that entry are
                        // returned. Digits outside 0 to 6 are skipped silently.
                        switch (arrday[1])
                        {
                            case "1":
                                l_Days = l_Days + "Monday;";
                                break;
                            case "2":
                                l_Days = l_Days + "Tuesday;";
                                break;
                            case "3":
                                l_Days = l_Days + "Wednesday;";
                                break;
                            case "4":
                                l_Days = l_Days + "Thursday;";
                                break;
                            case "5":
                                l_Days = l_Days + "Friday;";
                                break;
                            case "6":
                                l_Days = l_Days + "Saturday;";
                                break;
                            case "0":
                                l_Days = l_Days + "Sunday;";
                                break;
                        }
                    }


                }

                // Exactly Monday to Friday with neither weekend day collapses to "Weekday", and
                // exactly Saturday and Sunday with no working day collapses to "Weekend". Every
                // other mix, including all seven days, stays as a ';'-separated list.
                if (l_Days.Contains("Monday") && l_Days.Contains("Tuesday") && l_Days.Contains("Wednesday") && l_Days.Contains("Thursday") && l_Days.Contains("Friday") && !(l_Days.Contains("Saturday")) && !(l_Days.Contains("Sunday")))
                {
                    l_Days = "Weekday";
                }
                if (!(l_Days.Contains("Monday")) && !(l_Days.Contains("Tuesday")) && !(l_Days.Contains("Wednesday")) && !(l_Days.Contains("Thursday")) && !(l_Days.Contains("Friday")) && l_Days.Contains("Saturday") && l_Days.Contains("Sunday"))
                {
                    l_Days = "Weekend";
                }
            }
            catch (Exception objExcep)
            {
                m_objLogFile.Error(CLASS_NAME + " ===> getWeekDays ", objExcep);
            }

            // Removes the trailing ';' left by the decoding loop, so "Monday;Wednesday;" is
            // returned as "Monday;Wednesday".
            return l_Days.TrimEnd(';');
        }

        /// <summary>
        /// Maps a week number to an ordinal word that carries a trailing space: 1 to 4 give First
        /// to Fourth, 5 to 7 all give "Last ", and any other value, including 0 and negative
        /// numbers, gives an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetStringFromNumber(int pNumber)
        {
            string l_wordNumber = "";
            try
            {
                switch (pNumber.ToString())
                {
                    case "1":
                        l_wordNumber = "First ";
                        break;
                    case "2":
                        l_wordNumber = "Second ";
                        break;
                    case "3":
                        l_wordNumber = "Third ";
                        break;
                    case "4":
                        l_wordNumber = "Fourth ";
                        break;
                    case "5":
                    // Values 5, 6 and 7 share one label, so any week number past the fourth is
                    // shown as the last occurrence.
                    case "6":
                    case "7":
                        l_wordNumber = "Last ";
                        break;
                }
            }
            catch (Exception objExcep)
            {
                m_objLogFile.Error(CLASS_NAME + " ===> GetStringFromNumber ", objExcep);
            }

            return l_wordNumber;
        }

        /// <summary>
        /// Rewrites a ';'-separated weekly day list in place as readable names joined by commas,
        /// with " and " before the final name. If the input is null, Trim throws, the error is
        /// logged and the argument is left unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MapWeekDays(ref string p_weekDays)
        {
            string[] l_weekDays = null;
            string l_weekDaysNew = string.Empty;
            try
            {
                // Trimming before the split keeps outer spaces out of the first and last entries,
                // which would otherwise fail the exact matches below. Spaces around inner
                // separators are not removed, so "1; 3" does not match its second entry.
                p_weekDays = p_weekDays.Trim();
                l_weekDays = p_weekDays.Split(';');
                foreach (string weekday in l_weekDays)
                {
                    // Digits 0 to 6 are tested first with exact matches, using the Sunday-first
                    // order that getWeekDays also uses.
                    if (weekday.Equals("0")) l_weekDaysNew += "Sunday";
                    else if (weekday.Equals("1")) l_weekDaysNew += "Monday";
                    else if (weekday.Equals("2")) l_weekDaysNew += "Tuesday";
                    else if (weekday.Equals("3")) l_weekDaysNew += "Wednesday";
                    else if (weekday.Equals("4")) l_weekDaysNew += "Thursday";
                    else if (weekday.Equals("5")) l_weekDaysNew += "Friday";
                    else if (weekday.Equals("6")) l_weekDaysNew += "Saturday";
                    else
                    {
                        // Entries that are not digits are matched as full day names regardless of
                        // case and are written out with a capital initial, so "MONDAY" becomes
                        // "Monday". Anything else adds no text.
                        switch (weekday.ToLower()) 
                        { 
                            case "monday":
                                l_weekDaysNew += "Monday";
                                break;
                            case "tuesday":
                                l_weekDaysNew += "Tuesday";
                                break;
                            case "wednesday":
                                l_weekDaysNew += "Wednesday";
                                break;
                            case "thursday":
                                l_weekDaysNew += "Thursday";
                                break;
                            case "friday":
                                l_weekDaysNew += "Friday";
                                break;
                            case "saturday":
                                l_weekDaysNew += "Saturday";
                                break;
                            case "sunday":
                                l_weekDaysNew += "Sunday";
                                break;
                        }
                    }

                    // A comma is added after every entry, including unrecognized ones, so "1;9"
                    // first builds "Monday,," before trimming.
                    l_weekDaysNew += ",";
                }
                // Trim removes every leading and trailing comma, so the "Monday,," from an
                // unrecognized code ends up as just "Monday".
                l_weekDaysNew = l_weekDaysNew.Trim(',');

                if (l_weekDaysNew.Contains(","))
                {
                    // Takes the text from the last comma to the end (",Friday" in
                    // "Monday,Wednesday,Friday") and replaces it with " and Friday", which gives
                    // "Monday,Wednesday and Friday". The remaining separators stay as commas
                    // without spaces.
                    string last = l_weekDaysNew.Substring(l_weekDaysNew.LastIndexOf(','), l_weekDaysNew.Length - l_weekDaysNew.LastIndexOf(','));
                    l_weekDaysNew = l_weekDaysNew.Replace(last, " and " + last.Replace(",", ""));
                }
                p_weekDays = l_weekDaysNew;
            }
            catch (Exception objExcep)
            {
                // On failure the error is logged and p_weekDays keeps whatever value it held at
                // that point, so the caller still builds a sentence from it.
                m_objLogFile.Error(CLASS_NAME + " ===> MapWeekDays  ", objExcep);
            }
        }

    }
}
