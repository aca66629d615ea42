// Stand-in for the Telerik Testing Framework (ArtOfTest.WebAii), written from this project's callers
// alone: only the members they call. The browser work is handed to Selenium driving Debian's Chromium.
using System;
using System.Collections.Generic;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;

namespace ArtOfTest.WebAii.Core
{
    public class Manager : IDisposable
    {
        public static Manager Current { get; private set; }
        public ObjectModel.Browser ActiveBrowser { get; private set; }
        public Win32.Dialogs.DialogMonitor DialogMonitor { get; } = new Win32.Dialogs.DialogMonitor();

        public Manager()
        {
            Current = this;
        }

        public void LaunchNewBrowser()
        {
            var options = new ChromeOptions { BinaryLocation = "/usr/bin/chromium", UnhandledPromptBehavior = UnhandledPromptBehavior.Ignore };
            options.AddArguments("--headless", "--no-sandbox", "--disable-gpu", "--disable-background-networking");
            var service = ChromeDriverService.CreateDefaultService("/usr/bin", "chromedriver");
            service.SuppressInitialDiagnosticInformation = true;
            ActiveBrowser = new ObjectModel.Browser(new ChromeDriver(service, options), this);
        }

        public void Dispose()
        {
            ActiveBrowser?.Driver.Quit();
        }
    }

    public class Find
    {
        // Runs in the page: the clauses between "|" are searched one within the other.
        private const string Script = @"
            var root = document, part = [];
            for (const clause of arguments[0].concat('|')) {
                if (clause != '|') { part.push(clause); continue; }
                const within = root;
                root = [...within.getElementsByTagName('*')].find(e => part.every(c => {
                    const i = c.indexOf('='), name = c.slice(0, i), value = c.slice(i + 1);
                    if (name == 'tagIndex') {
                        const [tag, n] = value.split(':');
                        return within.getElementsByTagName(tag)[n] === e;
                    }
                    const v = name == 'tagname' ? e.tagName.toLowerCase() : name == 'TextContent' ? e.textContent : e.getAttribute(name);
                    return v != null && (value[0] == '^' ? v.startsWith(value.slice(1)) : v == value);
                }));
                part = [];
                if (!root) return null;
            }
            return root;";
        private readonly ObjectModel.Browser _browser;

        internal Find(ObjectModel.Browser browser)
        {
            _browser = browser;
        }

        public T ByExpression<T>(WebAii.Find.HtmlFindExpression expression) where T : Controls.HtmlControls.HtmlControl, new()
        {
            var element = _browser.Driver.ExecuteScript(Script, (object)expression.Clauses) as IWebElement;
            return element == null ? null : new T { BaseElement = element, Browser = _browser };
        }
    }
}

namespace ArtOfTest.WebAii.ObjectModel
{
    public class Browser
    {
        internal readonly ChromeDriver Driver;
        internal readonly Core.Manager Manager;

        internal Browser(ChromeDriver driver, Core.Manager manager)
        {
            Driver = driver;
            Manager = manager;
            Find = new Core.Find(this);
        }

        public Core.Find Find { get; }

        public void NavigateTo(string url)
        {
            Driver.Navigate().GoToUrl(url);
        }
    }
}

namespace ArtOfTest.WebAii.Find
{
    public class HtmlFindExpression
    {
        internal readonly string[] Clauses;

        public HtmlFindExpression(string[] clauses)
        {
            Clauses = clauses;
        }
    }
}

namespace ArtOfTest.WebAii.Design
{
    public class HtmlPage
    {
        private readonly Core.Find _find;

        public HtmlPage(string url, Core.Find find)
        {
            _find = find;
        }

        protected T Get<T>(string[] clauses) where T : Controls.HtmlControls.HtmlControl, new()
        {
            return _find.ByExpression<T>(new WebAii.Find.HtmlFindExpression(clauses));
        }
    }
}

namespace ArtOfTest.WebAii.Design.Execution
{
    public class CodedStepAttribute : Attribute
    {
        public CodedStepAttribute(string description)
        {
        }
    }
}

namespace ArtOfTest.WebAii.TestTemplates
{
    public class BaseWebAiiTest
    {
        public Core.Manager Manager => Core.Manager.Current;
        public ObjectModel.Browser ActiveBrowser => Manager.ActiveBrowser;
    }
}

namespace ArtOfTest.WebAii.Controls.HtmlControls
{
    public class HtmlControl
    {
        internal ObjectModel.Browser Browser;

        public IWebElement BaseElement { get; internal set; }

        public void Click()
        {
            BaseElement.Click();
            var monitor = Browser.Manager.DialogMonitor;
            if (!monitor.Started || !monitor.Dialogs.Exists(d => d.ParentBrowser == Browser))
                return;
            try
            {
                Browser.Driver.SwitchTo().Alert().Accept();
            }
            catch (NoAlertPresentException)
            {
            }
        }
    }

    public class HtmlInputText : HtmlControl { }
    public class HtmlSelect : HtmlControl { }
    public class HtmlInputSubmit : HtmlControl { }
}

namespace ArtOfTest.WebAii.Win32.Dialogs
{
    public enum DialogButton { OK }

    public class AlertDialog
    {
        internal ObjectModel.Browser ParentBrowser;

        /// <summary>
        /// The button argument is dropped in this stub: a registered dialog is only ever accepted,
        /// inside HtmlControl.Click. The framework's AlertDialog presses the button it was given.
        /// </summary>
        public static AlertDialog CreateAlertDialog(ObjectModel.Browser parentBrowser, DialogButton button)
        {
            return new AlertDialog { ParentBrowser = parentBrowser };
        }
    }

    public class DialogMonitor
    {
        internal bool Started;
        internal readonly List<AlertDialog> Dialogs = new List<AlertDialog>();

        public void AddDialog(AlertDialog dialog)
        {
            Dialogs.Add(dialog);
        }

        public void Start()
        {
            Started = true;
        }
    }
}
