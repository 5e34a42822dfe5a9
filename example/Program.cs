// Uses the library as a caller would: through the interfaces, with the stand-in's classes only where objects are made.
using System;
using System.IO;
using Redemption;
using Stubs;

// Holds the note and the saved copy; both are deleted with it at the end.
var dir = Directory.CreateTempSubdirectory().FullName;
var note = Path.Combine(dir, "note.txt");
File.WriteAllText(note, "Quarterly numbers are in.");

ISafeItems items = new StubItems();
// The casts work because StubItem implements every item interface.
var mail = (ISafeMailItem)items.Add("IPM.Note");
var task = (ISafeTaskItem)items.Add("IPM.Task");
mail.Import(note);
// CopyTo copies only the body, so copy.txt gets the note's text.
mail.CopyTo(task);
var copy = Path.Combine(dir, "copy.txt");
task.SaveAs(copy);
Console.WriteLine($"saved copy: {File.ReadAllText(copy)}");
task.Commit();
task.MarkSaved();
mail.Send();

string Name(object o) => o == mail ? "mail" : "task";
Console.Write("forward:");
// Both walks share one cursor and end at null, printing mail task, then task mail.
for (var o = items.GetFirst(); o != null; o = items.GetNext()) Console.Write($" {Name(o)}");
Console.Write("\nbackward:");
for (var o = items.GetLast(); o != null; o = items.GetPrevious()) Console.Write($" {Name(o)}");
const string PS_PUBLIC_STRINGS = "00020329-0000-0000-C000-000000000046";
// Both items read one static table keyed by GUID and name. As its first entry, Project gets
// (0x8000 + 0) << 16, which prints as 80000000.
Console.WriteLine($"\ntag: 0x{mail.GetIDsFromNames(PS_PUBLIC_STRINGS, "Project"):X8}, again from the task: 0x{task.GetIDsFromNames(PS_PUBLIC_STRINGS, "Project"):X8}");

ISafeMAPIFolder folder = new StubFolder();
// Without this call the folder's GetIDsFromNames throws.
folder.SetMAPIOBJECT(items);
Console.WriteLine($"tag from the folder: 0x{folder.GetIDsFromNames(PS_PUBLIC_STRINGS, "Project"):X8}");

var monday = new DateTime(2027, 1, 4);
ISafeRecipients recipients = new StubRecipients(new[]
{
    new AddressEntry("Ann Lee", "ann@example.com", (monday.AddHours(9), monday.AddHours(11), 2), (monday.AddHours(14), monday.AddHours(15), 1)),
});
var ann = recipients.Add("ann lee");
var nobody = recipients.Add("Nobody Known");
var bob = recipients.AddEx("Bob Roe", "bob@example.com");
// Names match ignoring case. Nobody Known is not in the book, so ResolveAll is false.
Console.WriteLine($"ann resolves: {ann.Resolve()}, nobody resolves: {nobody.Resolve()}, all resolve: {recipients.ResolveAll()}");
// Item is 1-based, so this deletes Nobody Known, and ResolveAll turns true.
recipients.Item(2).Delete();
Console.Write("after deleting the second:");
foreach (SafeRecipient r in recipients) Console.Write(r == ann ? " ann" : r == bob ? " bob" : " nobody");
Console.WriteLine($", all resolve: {recipients.ResolveAll()}");
// Busy 9 to 11 and tentative 14 to 15 give 000000000110001000000000, and 000000000220001000000000
// in complete form.
Console.WriteLine($"ann, hourly:   {ann.FreeBusy(monday, 60)}");
Console.WriteLine($"ann, complete: {ann.FreeBusy(monday, 60, true)}");

var sink = new Sink();
var sent = (StubItem)mail;
sent.ForwardAsAttachment += sink.ForwardAsAttachment;
sent.NewMeeting += sink.NewMeeting;
// The sink cancels the forward, so Forward removes its item and gives null. The meeting request's
// item stays and carries the mail's body.
Console.WriteLine($"forward gave: {sent.Forward()?.Body ?? "nothing"}; meeting request gave: {sent.MeetingRequest()?.Body ?? "nothing"}");
var count = 0;
// Three: mail, task and the meeting request.
for (var o = items.GetFirst(); o != null; o = items.GetNext()) count++;
Console.WriteLine($"items now: {count}");

ISafeRibbonControls controls = new StubRibbonControls(
    new StubRibbonControl("Archive", () => Console.WriteLine("archive ran")),
    new StubRibbonControl("Flag", () => Console.WriteLine("flag ran")));
controls.Item("archive").Execute();
controls.Item(2).Execute();
foreach (ISafeRibbonControl c in controls)
    Console.WriteLine($"control {c.Name}, default member: {typeof(ISafeRibbonControl).InvokeMember("", System.Reflection.BindingFlags.GetProperty, null, c, null)}");
Directory.Delete(dir, true);

/// <summary>Cancels forwards and lets meeting requests through.</summary>
class Sink : ISafeMailItemEvents
{
    public void ForwardAsAttachment(object Forward, ref bool Cancel) => Cancel = true;
    public void NewMeeting(object Item, ref bool Cancel) => Console.WriteLine("meeting request let through");
}
