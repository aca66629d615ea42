/*
 * Each test opens its own headless browser on the local get-a-demo.html page through Manager, and
 * Dispose quits that browser. Two tests run the IfElseAlertDialog coded step and check whether the
 * note was shown or the form was sent. The others check that every page property and its find
 * expression reach the same element, and test the clause rules of Find.ByExpression.
 */
using ArtOfTest.WebAii.Controls.HtmlControls;
using ArtOfTest.WebAii.Core;
using ArtOfTest.WebAii.Find;
using Xunit;

namespace TestProject5.Tests
{
    // One class: Manager.Current is one static, so these tests must not run in parallel.
    public class JobTests : IDisposable
    {
        /// <summary>
        /// Constructing a Manager sets the static Manager.Current, so the last test instance built
        /// owns it.
        /// </summary>
        private readonly Manager _manager = new Manager();

        public JobTests()
        {
            _manager.LaunchNewBrowser();
            // Five steps up from the build output folder (the usual bin/configuration/framework
            // layout) lead to the repository root, where stubs/get-a-demo.html lives.
            _manager.ActiveBrowser.NavigateTo(new Uri(Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../stubs/get-a-demo.html"))).AbsoluteUri);
        }

        public void Dispose()
        {
            _manager.Dispose();
        }

        /// <summary>
        /// A new Pages is built on each read, so a lookup after NavigateTo searches the new
        /// document.
        /// </summary>
        private Pages.GarvavikGetAnOnSiteDemoPage Page => new Pages(_manager).GarvavikGetAnOnSiteDemo;

        [Fact]
        public void CodedStepClosesTheAlertWithOkAndThePageShowsTheNote()
        {
            new IfElseAlertDialog().IfElseAlertDialog_CodedStep();
            Assert.True(Page.ValidFontTag.BaseElement.Displayed);
        }

        [Fact]
        public void CodedStepWithAValidEmailSendsTheFormWithoutAlert()
        {
            Page.EmailText.BaseElement.SendKeys("buyer@example.com");
            new IfElseAlertDialog().IfElseAlertDialog_CodedStep();
            Assert.False(Page.ValidFontTag.BaseElement.Displayed);
            Assert.Equal("", Page.EmailText.BaseElement.GetDomProperty("value")); // the page was sent and loaded anew
        }

        [Fact]
        public void EachPropertyAndExpressionFindsItsElement()
        {
            var expected = new Dictionary<string, string>
            {
                ["FirstNameText"] = "FirstName", ["LastNameText"] = "LastName", ["EmailText"] = "Email", ["PhoneText"] = "Phone",
                ["OrgTypeSelect"] = "OrgType", ["OrganizationText"] = "Organization", ["AddrCityText"] = "addrCity",
                ["AddrNationSelect"] = "addrNation", ["AddrStateUSSelect"] = "addrStateUS", ["ZipcodeText"] = "zipcode",
                ["Submit"] = "Submit Your Demo Request", ["ValidFontTag"] = "Valid EmailRequired",
            };
            var page = Page;
            foreach (var (property, text) in expected)
            {
                var element = ((HtmlControl)page.GetType().GetProperty(property).GetValue(page)).BaseElement;
                // The fallback order matches the dictionary: inputs and selects yield their name,
                // the submit button yields its value, and the font note yields its text content.
                Assert.Equal(text, element.GetDomAttribute("name") ?? element.GetDomAttribute("value") ?? element.GetDomProperty("textContent"));
                // Reflection reads the public field of the same name from page.Expressions, and
                // the next line checks that the stored expression finds the very element the
                // property returned.
                var expression = (HtmlFindExpression)page.Expressions.GetType().GetField(property).GetValue(page.Expressions);
                Assert.Equal(element, _manager.ActiveBrowser.Find.ByExpression<HtmlControl>(expression).BaseElement);
            }
        }

        [Fact]
        public void FindRules()
        {
            var find = _manager.ActiveBrowser.Find;
            Assert.NotEqual(Page.FirstNameText.BaseElement, Page.LastNameText.BaseElement);
            // Without a leading '^', TextContent must equal the whole text, so a cut-off text
            // matches nothing.
            Assert.Null(find.ByExpression<HtmlControl>(new HtmlFindExpression(new[] { "TextContent=Valid EmailRequ", "tagname=font" })));
            // The "|" makes the font search run inside the Email input, which has no children, so
            // nothing is found.
            Assert.Null(find.ByExpression<HtmlControl>(new HtmlFindExpression(new[] { "name=Email", "|", "tagname=font" })));
            _manager.ActiveBrowser.NavigateTo("about:blank");
            Assert.Null(Page.EmailText);
        }
    }
}
