namespace BelveNex.Plugins.Dissection.Actions
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using A = BelveNex.Plugins.Dissection;
    using BelveNex.Plugins;
    using BelveNex.Plugins.Dissection;
    using BelveNex.Resources.Plugins.Dissection;

    [
        ActionMetadata(
            Category = ActionCategory.Applications,
            DescriptionResource = "DescriptionInteractivity1",
            HelpId = 0xF4FEC,
            KeywordsResource = "KeywordsInteractivity",
            LicenseId = "9F56078F-9B75-42E0-B78D-B6D29821562B",
            ResourceClass = typeof(R),
            TitleResource = "TitleInteractivity"),
        Action(Tag = "aminteract", DefaultActivity = typeof(Activities.Interactivity.BamGetTextActivity))
    ]
    public class InteractivityAction : ActionInfo
    {
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            base.DeclareExceptions(exceptions);

            exceptions.Add(new ActivityException(A.ActiveAccessibilityError.WindowNotFound, R.ErrorWindowNotFound));
            exceptions.Add(new ActivityException(A.ActiveAccessibilityError.ObjectNotFound, R.ErrorObjectNotFound));
            exceptions.Add(new ActivityException(A.ActiveAccessibilityError.CannotSetValue, R.ErrorCannotSetValue));
            exceptions.Add(new ActivityException(A.ActiveAccessibilityError.CannotCheck, R.ErrorCannotCheck));
            exceptions.Add(new ActivityException(A.ActiveAccessibilityError.CannotSelect, R.ErrorCannotSelect));
            exceptions.Add(new ActivityException(A.ActiveAccessibilityError.NoneSelected, R.ErrorNoneSelected));
        }
		
        public override string CryptPassphrase
		{
			get { return string.Empty; }
		}
		
        protected override System.Type[] GetActivityOrder()
        {
            return new Type[] {
                typeof(BelveNex.Plugins.Dissection.Activities.Interactivity.BamGetTextActivity),
                typeof(BelveNex.Plugins.Dissection.Activities.Interactivity.BamSetTextActivity),
                typeof(BelveNex.Plugins.Dissection.Activities.Interactivity.BamMoveMouseToObjectActivity),
                typeof(BelveNex.Plugins.Dissection.Activities.Interactivity.BamFocusActivity),
                typeof(BelveNex.Plugins.Dissection.Activities.Interactivity.BamCheckActivity),
                typeof(BelveNex.Plugins.Dissection.Activities.Interactivity.BamPressActivity),
                typeof(BelveNex.Plugins.Dissection.Activities.Interactivity.BamGetItemsActivity),
                typeof(BelveNex.Plugins.Dissection.Activities.Interactivity.BamSelectActivity),
                typeof(BelveNex.Plugins.Dissection.Activities.Interactivity.BamGetSelectedListItemActivity),
                typeof(BelveNex.Plugins.Dissection.Activities.Interactivity.BamSetSelectedListItemActivity),
                typeof(BelveNex.Plugins.Dissection.Activities.Interactivity.BamLoopListActivity),
                typeof(BelveNex.Plugins.Dissection.Activities.Interactivity.BamGetSelectedTreeItemActivity),
                typeof(BelveNex.Plugins.Dissection.Activities.Interactivity.BamSetSelectedTreeItemActivity),
                typeof(BelveNex.Plugins.Dissection.Activities.Interactivity.BamLoopTreeActivity)
            };
		}
		
        public override string UpgradeAML(string strTagline, int MajorVersion, int MinorVersion, int ReleaseVersion)
		{
			return UpgradeAML3(strTagline, new Version(MajorVersion, MinorVersion, ReleaseVersion));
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
                if (!activityNode.HasAttribute("ACCESSIBILITYENGINE") && (strTagline.Contains("WindowsAccessibility") || !strTagline.Contains("Toolkit")))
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
