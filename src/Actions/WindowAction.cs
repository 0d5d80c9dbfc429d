namespace BelveNex.Plugins.Dissection.Actions
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using BelveNex.Plugins;
    using BelveNex.Plugins.Dissection;
    using BelveNex.Resources.Plugins.Dissection;
    using A = BelveNex.Plugins.Dissection;
    using System.Linq;

    using BelveNex.Plugins.Dissection.Activities.Window;

    [
        ActionMetadata(
            Category = ActionCategory.Applications,
            DescriptionResource = "DescriptionWindow1",
            HelpId = 0xF5C08,
            KeywordsResource = "KeywordsWindow",
            LicenseId = "E2D8A84D-2EA1-4D88-B137-CF92AA5FC439",
            ResourceClass = typeof(R),
            TitleResource = "TitleWindow"),
        Action(Tag = "amwindow", DefaultActivity = typeof(BamFocusActivity))
    ]
    public class WindowAction : ActionInfo
    {
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            base.DeclareExceptions(exceptions);

            exceptions.Add(new ActivityException(WindowError.CannotFocusWindow, R.ErrorCannotFocusWindow));
            exceptions.Add(new ActivityException(WindowError.CannotCloseWindow, R.ErrorCannotCloseWindow));
            exceptions.Add(new ActivityException(WindowError.CannotResizeWindow, R.ErrorCannotResizeWindow));
            exceptions.Add(new ActivityException(WindowError.CannotMoveWindow, R.ErrorCannotMoveWindow));
            exceptions.Add(new ActivityException(WindowError.PixelOutOfRange, R.ErrorPixelOutOfRange));
            exceptions.Add(new ActivityException(A.ActiveAccessibilityError.WindowNotFound, R.ErrorWindowNotFound));
            exceptions.Add(new ActivityException(A.ActiveAccessibilityError.ObjectNotFound, R.ErrorObjectNotFound));
        }
        protected override System.Type[] GetActivityOrder()
        {
            return new Type[] {
                typeof(BamFocusActivity), typeof(BamCloseActivity), 
                typeof(WindowListActivity), typeof(BamHideActivity), typeof(BamUnhideActivity), 
                typeof(BamMoveActivity), typeof(BamResizeActivity), typeof(BamMinimizeActivity), 
                typeof(BamRestoreActivity), typeof(BamMaximizeActivity), typeof(BamWaitActivity),
                typeof(BamWindowExistsActivity), typeof(LoopWindowsActivity)
            };
        }
        
        // We need to patch up some aspects of old window actions.
        public override string UpgradeAML(string strTagline, int MajorVersion, int MinorVersion, int ReleaseVersion)
        {
            string strWin = string.Empty;
            string strUpgrade = string.Empty;

            if (strTagline.Contains("AMWINDOW ACTIVITY=\"wait\""))
            {
                strWin = strTagline.Replace("<AMWINDOW ACTIVITY=\"wait\"", "<AMWAIT ACTIVITY=\"window\"");

                if (strWin.Contains("ACTION=\"close\""))
                {
                    strWin = strWin.Replace("ACTION=\"close\"", "WINDOWACTION=\"close\"");
                }
                if (strWin.Contains("ACTION=\"focus\""))
                {
                    strWin = strWin.Replace("ACTION=\"focus\"", "WINDOWACTION=\"focus\"");
                }
                if (strWin.Contains("ACTION=\"background\""))
                {
                    strWin = strWin.Replace("ACTION=\"background\"", "WINDOWACTION=\"background\"");
                }
            }

            if (!string.IsNullOrEmpty(strWin))
            {
                return GetCorrectWindowsWaitAML2(strWin);
            }
            else
            {
                return GetCorrectWindowsWaitAML2(strTagline);
            }
        }

        private string GetCorrectWindowsWaitAML2(string incomingAML)
        {
            if (incomingAML.Contains("CONTAINSOBJECT=\"YES\"") && !incomingAML.Contains("ACCESSIBILITYENGINE"))
            {
                incomingAML = incomingAML.Replace("CONTAINSOBJECT=", "ACCESSIBILITYENGINE=\"active\" CONTAINSOBJECT=");
            }
            
            return incomingAML;
        }

        public override string UpgradeAML3(string strTagline, Version incomingVersion)
        {
            var doc = new XmlDocument();
            XmlElement activityNode = null;

            try
            {
                var wrapped = string.Format("<UpgradeNode>{0}</UpgradeNode>", strTagline);

                doc.LoadXml(wrapped);
                activityNode = (XmlElement)doc.SelectSingleNode("//UpgradeNode").FirstChild;
            }
            catch { }

            if (activityNode != null)
            {
                if (activityNode.HasAttribute("OBJECTPROPERTYSETS") && (activityNode.GetAttributeNode("OBJECTPROPERTYSETS").Value.Contains("WindowsAccessibility") || !activityNode.GetAttributeNode("OBJECTPROPERTYSETS").Value.Contains("Toolkit")) && !activityNode.HasAttribute("ACCESSIBILITYENGINE"))
                {
                    activityNode.Attributes.Append(doc.CreateAttribute("ACCESSIBILITYENGINE"));
                    activityNode.SetAttribute("ACCESSIBILITYENGINE", "active");
                }

                strTagline = activityNode.OuterXml;
            }

            return base.UpgradeAML3(strTagline, incomingVersion);
        }
    }
}
