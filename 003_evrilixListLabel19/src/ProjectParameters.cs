using System;

namespace evrilix.ListLabel19
{
    /// <summary>
    /// Default values of the project parameters, read and written through the core. A project
    /// that defines a parameter itself overrides the default.
    /// </summary>
    public sealed class ProjectParameters
    {
        /// <summary>
        /// Every read and write goes through this core. No local copy is kept.
        /// </summary>
        private LlCore _parentCore;

        //Disable Implicit Constructor
        private ProjectParameters() { }

        /// <summary>
        /// Constructor, that assigns the parent object.
        /// </summary>
        /// <param name="parentCore">Parent core.</param>
        internal ProjectParameters(LlCore parentCore) { this._parentCore = parentCore; }

        /// <summary>
        /// Gets or sets the default value of a project parameter. Setting keeps the flags the
        /// parameter already has.
        /// </summary>
        /// <param name="parameterName">The project parameter name.</param>
        public string this[string parameterName]
        {
            get
            {
                LlProjectParameterFlag flags = LlProjectParameterFlag.Public;
                return _parentCore.LlGetDefaultProjectParameter(parameterName, ref flags);
            }
            set
            {
                LlProjectParameterFlag flags = LlProjectParameterFlag.Public;
                _parentCore.LlGetDefaultProjectParameter(parameterName, ref flags);
                _parentCore.LlSetDefaultProjectParameter(parameterName, value, flags);
            }
        }

        /// <summary>
        /// Gets or sets the default value of one of the predefined project parameters.
        /// </summary>
        /// <param name="parameter">The project parameter.</param>
        public string this[LlProjectParameter parameter]
        {
            get { return this[ProjectParameterEnum.GetString(parameter)]; }
            set { this[ProjectParameterEnum.GetString(parameter)] = value; }
        }

        /// <summary>
        /// Maps the predefined project parameters to their names: the fax and mail parameters
        /// under "LL.FAX." and "LL.MAIL.", the rest under "LL.".
        /// </summary>
        internal static class ProjectParameterEnum
        {
            public static string GetString(LlProjectParameter parameter)
            {
                switch (parameter)
                {
                    case LlProjectParameter.FaxQueue:
                        return "LL.FAX.Queue";
                    case LlProjectParameter.FaxRecipNumber:
                        return "LL.FAX.RecipNumber";
                    case LlProjectParameter.FaxRecipName:
                        return "LL.FAX.RecipName";
                    case LlProjectParameter.FaxSenderName:
                        return "LL.FAX.SenderName";
                    case LlProjectParameter.FaxSenderCompany:
                        return "LL.FAX.SenderCompany";
                    case LlProjectParameter.FaxSenderDepartment:
                        return "LL.FAX.SenderDepartment";
                    case LlProjectParameter.FaxSenderBillingCode:
                        return "LL.FAX.SenderBillingCode";
                    case LlProjectParameter.MailTo:
                        return "LL.MAIL.To";
                    case LlProjectParameter.MailCC:
                        return "LL.MAIL.CC";
                    case LlProjectParameter.MailBCC:
                        return "LL.MAIL.BCC";
                    case LlProjectParameter.MailFrom:
                        return "LL.MAIL.From";
                    case LlProjectParameter.MailReplyTo:
                        return "LL.MAIL.ReplyTo";
                    case LlProjectParameter.MailSubject:
                        return "LL.MAIL.Subject";
                    case LlProjectParameter.MinPageCount:
                        return "LL.MinPageCount";
                    case LlProjectParameter.ProjectDescription:
                        return "LL.ProjectDescription";
                    case LlProjectParameter.SlideShowXformID:
                        return "LL.SlideShow.XformID";
                    case LlProjectParameter.ActiveLayout:
                        return "LL.ActiveLayout";
                    case LlProjectParameter.IssueCount:
                        return "LL.IssueCount";
                    case LlProjectParameter.SingleFileDrilldown:
                        return "LL.SingleFileDrilldown";
                    case LlProjectParameter.PageCondition:
                        return "LL.PageCondition";
                    case LlProjectParameter.PrintJobLanguage:
                        return "LL.PrintJobLanguage";
                    case LlProjectParameter.SortOrderID:
                        return "LL.SortOrderID";
                    case LlProjectParameter.SaveAsFormat:
                        return "LL.SaveAs.Format";
                    case LlProjectParameter.SaveAsFilename:
                        return "LL.SaveAs.Filename";
                    case LlProjectParameter.SaveAsShowDialog:
                        return "LL.SaveAs.ShowDialog";
                    case LlProjectParameter.SaveAsNoSaveQuery:
                        return "LL.SaveAs.NoSaveQuery";
                    default:
                        throw new ArgumentOutOfRangeException("parameter");
                }
            }
        }
    }
}
