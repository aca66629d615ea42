/*
 * Registers a handler that answers a browser alert with its OK button and starts the dialog
 * monitor. It then clicks the demo-request form's submit button, so an alert raised by that click
 * gets dismissed.
 */
using ArtOfTest.WebAii.Controls.HtmlControls;
using ArtOfTest.WebAii.Core;
using ArtOfTest.WebAii.Design;
using ArtOfTest.WebAii.Design.Execution;
using ArtOfTest.WebAii.Find;
using ArtOfTest.WebAii.ObjectModel;
using ArtOfTest.WebAii.TestTemplates;
using ArtOfTest.WebAii.Win32.Dialogs;

namespace TestProject5
{
    public class IfElseAlertDialog : BaseWebAiiTest
    {
        private Pages _pages;

        public Pages Pages
        {
            get {
                // Built once per test instance on first read and reused after that, bound to the
                // Manager.Current of that moment.
                if (_pages == null)
                    _pages = new Pages(Manager.Current);

                return _pages;
            }
        }

        #region [Coded Steps]
        [CodedStep(@"New Coded Step")]
        public void IfElseAlertDialog_CodedStep() 
        {
            // The handler is added and the monitor started before the click; done after it, an
            // alert the submit raises would not be answered.
            Manager.DialogMonitor.AddDialog(AlertDialog.CreateAlertDialog(ActiveBrowser, DialogButton.OK));
            Manager.DialogMonitor.Start();
            Pages.GarvavikGetAnOnSiteDemo.Submit.Click();}
        #endregion
    }
}
