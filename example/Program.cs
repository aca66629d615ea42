// The host's part, as Test Studio does it: launch the browser, open the page, run the coded step.
using ArtOfTest.WebAii.Core;
using TestProject5;

using var manager = new Manager();
manager.LaunchNewBrowser();
// Uri needs an absolute path, so a relative args[0] is resolved first.
manager.ActiveBrowser.NavigateTo(new Uri(Path.GetFullPath(args[0])).AbsoluteUri);
new IfElseAlertDialog().IfElseAlertDialog_CodedStep();
var note = new Pages(manager).GarvavikGetAnOnSiteDemo.ValidFontTag;
Console.WriteLine(note != null && note.BaseElement.Displayed ? note.BaseElement.Text : "The form was sent.");
