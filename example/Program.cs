using System;
using System.IO;
using Itenso.Rtf;
using log4net;
using log4net.Config;
using TORTEZA.MessagingHelper;
using TORTEZA.SysMessagingItems;

// A logged error is printed to the console.
BasicConfigurator.Configure(LogManager.GetRepository(typeof(MailManipulator).Assembly));
MailManipulator l_manipulator = new MailManipulator();

// 1. The recurrence sentence of an appointment and of a task.
AppointmentItem l_appointment = new AppointmentItem
{
    Start = new DateTime(2026, 1, 5, 9, 0, 0),
    End = new DateTime(2026, 1, 5, 10, 0, 0),
    RecurrenceObject = new Recurrence
    {
        RecurrenceStartDate = new DateTime(2026, 1, 5),
        RecurrenceEndDate = new DateTime(2026, 3, 30),
        RecurrencePattern = RecurrencePattern.Weekly,
        WeeklyRecurrence = new Weekly { Interval = 2, WeekDays = "1;3;5" }
    }
};
l_manipulator.SetRecurrenceString(ref l_appointment);
Console.WriteLine("Appointment: " + l_appointment.RecurrenceString);

object l_task = new TaskItem
{
    StartDate = new DateTime(2026, 2, 2, 8, 30, 0),
    EndDate = new DateTime(2026, 2, 2, 9, 0, 0),
    ObjectRecurrence = new Recurrence
    {
        RecurrenceStartDate = new DateTime(2026, 2, 2),
        RecurrencePattern = RecurrencePattern.Monthly,
        MonthlyRecurrence = new Monthly { NoEndDate = true, Interval = 1, Week = 3, Week_Day = "a.1", RecSubType = RecSubType.SubTypeTwo }
    }
};
l_manipulator.SetRecurrenceString(ref l_task);
Console.WriteLine("Task: " + ((TaskItem)l_task).Recurrence);

// 2. A document from RTF text.
IRtfDocument l_document = l_manipulator.GetRtfDocument(@"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\pard Hello, caf\'e9!\par Second paragraph\par{\pict\pngblip 89504e470d0a1a0a}}");
Console.WriteLine("RTF text: " + l_document.Text.Replace(Environment.NewLine, " | "));
Console.WriteLine("RTF pictures: " + l_document.Pictures.Count);

// 3. A temporary attachment file, written and released.
string l_attachment = l_manipulator.get_attachment_Data("example-attachment.txt", new byte[] { 72, 105 });
Console.WriteLine("Attachment: " + l_attachment + ", exists: " + File.Exists(l_attachment));
l_manipulator.release_attachment_Data();
Console.WriteLine("After release, exists: " + File.Exists(l_attachment));
