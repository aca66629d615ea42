/*
 * Page object for a demo-request form. Each control property builds an array of find clauses and
 * resolves it through HtmlPage.Get against the Find of the browser active when the page object was
 * made. A fresh lookup therefore runs on every property read, and nothing found is cached.
 * ExpressionDefinitions repeats the same clauses as HtmlFindExpression fields, for callers that
 * need an expression rather than a resolved control. Pages.GarvavikGetAnOnSiteDemo returns a new
 * page object on every read, so each one follows whichever browser is active at that time.
 */
using ArtOfTest.WebAii.Controls.HtmlControls;
using ArtOfTest.WebAii.Core;
using ArtOfTest.WebAii.Design;
using ArtOfTest.WebAii.Find;
using ArtOfTest.WebAii.ObjectModel;
using ArtOfTest.WebAii.TestTemplates;

namespace TestProject5
{
    public class Pages
    {
        private Manager _manager;

        public Pages(Manager manager)
        {
            // Only the manager is kept. ActiveBrowser is read at each page access rather than
            // here, so a later browser switch is picked up.
            _manager = manager;
        }

        public GarvavikGetAnOnSiteDemoPage GarvavikGetAnOnSiteDemo
        {
            get
            {
                // A new page object is made on each call, taking its Find from the browser active
                // right now.
                return new GarvavikGetAnOnSiteDemoPage("http://www.demo-vendor.example/contact/get-a-demo.cfm", _manager.ActiveBrowser.Find);
            }
        }

        public class GarvavikGetAnOnSiteDemoPage : HtmlPage
        {
            public GarvavikGetAnOnSiteDemoPage(string url, Find find) : base(url, find)
            {
            }

            public ExpressionDefinitions Expressions
            {
                // Each read returns a new instance, and its fields build their expressions again.
                get { return new ExpressionDefinitions(); }
            }

            public HtmlInputText FirstNameText
            {
                get
                {
                    // The "|" chains the clauses. The part before it locates the element named
                    // support2, and the part after it picks, within that element, the input at tag
                    // index 0, the first one.
                    var find = new string[]{      
                                "name=support2",
                                "|",
                                "tagIndex=input:0"
					};

                    // Get resolves the clauses at this moment, so the control reflects the page as
                    // it is now.
                    return Get<HtmlInputText>(find);
                }
            }

            public HtmlInputText LastNameText
            {
                get
                {
                    // Same chain as FirstNameText, but tag index 1 selects the second input inside
                    // the support2 element. The two fields differ only in this index.
                    var find = new string[]{      
                                "name=support2",
                                "|",
                                "tagIndex=input:1"
					};

                    return Get<HtmlInputText>(find);
                }
            }

            public HtmlInputText EmailText
            {
                get
                {
                    // The two clauses must both hold: the element is an input and its name is
                    // Email.
                    var find = new string[]{      
                                "name=Email",
                                "tagname=input"
					};

                    return Get<HtmlInputText>(find);
                }
            }

            public HtmlInputText PhoneText
            {
                get
                {
                    // Matched by name on an input, as Email is.
                    var find = new string[]{      
                                "name=Phone",
                                "tagname=input"
					};

                    return Get<HtmlInputText>(find);
                }
            }

            public HtmlSelect OrgTypeSelect
            {
                get
                {
                    // Typed as HtmlSelect, so the result exposes the select element's options
                    // rather than text entry.
                    var find = new string[]{      
                                "name=OrgType",
                                "tagname=select"
					};

                    return Get<HtmlSelect>(find);
                }
            }

            public HtmlInputText OrganizationText
            {
                get
                {
                    var find = new string[]{      
                                "name=Organization",
                                "tagname=input"
					};

                    return Get<HtmlInputText>(find);
                }
            }

            public HtmlInputText AddrCityText
            {
                get
                {
                    var find = new string[]{      
                                "name=addrCity",
                                "tagname=input"
					};

                    return Get<HtmlInputText>(find);
                }
            }

            public HtmlSelect AddrNationSelect
            {
                get
                {
                    // Matched by id, unlike the name-based controls above. A change to the
                    // element's id breaks this lookup.
                    var find = new string[]{      
                                "id=addrNation",
                                "tagname=select"
					};

                    return Get<HtmlSelect>(find);
                }
            }

            public HtmlSelect AddrStateUSSelect
            {
                get
                {
                    // Also matched by id and also a select, located independently of
                    // AddrNationSelect.
                    var find = new string[]{      
                                "id=addrStateUS",
                                "tagname=select"
					};

                    return Get<HtmlSelect>(find);
                }
            }

            public HtmlInputText ZipcodeText
            {
                get
                {
                    var find = new string[]{      
                                "name=zipcode",
                                "tagname=input"
					};

                    return Get<HtmlInputText>(find);
                }
            }

            public HtmlInputSubmit Submit
            {
                get
                {
                    // Matched by the button's value text. Changing the button's label breaks the
                    // lookup that IfElseAlertDialog relies on to click it.
                    var find = new string[]{      
                                "value=Submit Your Demo Request",
                                "tagname=input"
					};

                    return Get<HtmlInputSubmit>(find);
                }
            }

            public HtmlControl ValidFontTag
            {
                get
                {
                    // The leading ^ makes this a starts-with match on the font element's text
                    // content, so any text beginning with "Valid EmailRequ" matches.
                    var find = new string[]{      
                                "TextContent=^Valid EmailRequ",
                                "tagname=font"
					};

                    return Get<HtmlControl>(find);
                }
            }

            /// <summary>
            /// Each field repeats the clauses of the property of the same name. Editing one without
            /// the other makes the property and the expression locate different elements.
            /// </summary>
            public class ExpressionDefinitions
            {
                /// <summary>
                /// Same chained expression as the FirstNameText property: the first input inside
                /// the support2 element.
                /// </summary>
                public HtmlFindExpression FirstNameText = new HtmlFindExpression(new string[]{      
                                "name=support2",
                                "|",
                                "tagIndex=input:0"
					});
                /// <summary>
                /// Index 1 here gives the second input, mirroring the LastNameText property.
                /// </summary>
                public HtmlFindExpression LastNameText = new HtmlFindExpression(new string[]{      
                                "name=support2",
                                "|",
                                "tagIndex=input:1"
					});
                public HtmlFindExpression EmailText = new HtmlFindExpression(new string[]{      
                                "name=Email",
                                "tagname=input"
					});
                public HtmlFindExpression PhoneText = new HtmlFindExpression(new string[]{      
                                "name=Phone",
                                "tagname=input"
					});
                public HtmlFindExpression OrgTypeSelect = new HtmlFindExpression(new string[]{      
                                "name=OrgType",
                                "tagname=select"
					});
                public HtmlFindExpression OrganizationText = new HtmlFindExpression(new string[]{      
                                "name=Organization",
                                "tagname=input"
					});
                public HtmlFindExpression AddrCityText = new HtmlFindExpression(new string[]{      
                                "name=addrCity",
                                "tagname=input"
					});
                public HtmlFindExpression AddrNationSelect = new HtmlFindExpression(new string[]{      
                                "id=addrNation",
                                "tagname=select"
					});
                public HtmlFindExpression AddrStateUSSelect = new HtmlFindExpression(new string[]{      
                                "id=addrStateUS",
                                "tagname=select"
					});
                public HtmlFindExpression ZipcodeText = new HtmlFindExpression(new string[]{      
                                "name=zipcode",
                                "tagname=input"
					});
                /// <summary>
                /// Tied to the submit button's label text, like the Submit property.
                /// </summary>
                public HtmlFindExpression Submit = new HtmlFindExpression(new string[]{      
                                "value=Submit Your Demo Request",
                                "tagname=input"
					});
                /// <summary>
                /// Starts-with text match on a font element, the same as the ValidFontTag property.
                /// </summary>
                public HtmlFindExpression ValidFontTag = new HtmlFindExpression(new string[]{      
                                "TextContent=^Valid EmailRequ",
                                "tagname=font"
					});
            }
        }
    }
}
