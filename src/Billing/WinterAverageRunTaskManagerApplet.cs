using System;
using System.Linq;
using System.Text;

#region Util
using Welririx.Core;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.Core.Business;
using Welririx.Core.BatchProcessing;
#endregion

namespace Welririx.Billing
{
    /// <summary>
    /// This class is used to create a task in 
    /// parameter maintenance which will initialize the
    /// WinterAverageRunTask.
    /// </summary>
    public class WinterAverageRunTaskManagerApplet : Welririx.UI.Web.ContainedVisualApplet, ICalendarBasedTaskApplet, ITaskApplet
    {
        #region Private members.

        /// <summary>
        /// Most methods overwrite this field from the state value before reading it. A change made
        /// only here, without SaveStateValue, is replaced on the next read.
        /// </summary>
        private WinterAverageRunTaskCondition m_WinterAverageRunConfig = null;
        /// <summary>
        /// Each field has its own result code, passed to ShowErrorMessage when its code is not on
        /// record. For example, 300 means an unknown billing cycle.
        /// </summary>
        public int m_iInvalidAccountGroup = 100;
        public int m_iInvalidAccountSubgroup = 200;
        public int m_iInvalidBillingCycle = 300;
        public int m_iInvalidAccountArea = 400;
        public int m_iInvalidAccountClass = 500;

        /// <summary>
        /// The ascx file that represents the visual output for this applet.
        /// </summary>
        private const string m_WINTERAVERAGETASKCONDITIONAscx = "WinterAverageRunTaskManager.ascx";

        /// <summary>
        /// The moniker string for the billing cycle definition.
        /// </summary>
        private const string m_BILLINGCYCLEMoniker = "Welririx.Billing.Cycle";

        /// <summary>
        /// The moniker string for the account group definition.
        /// </summary>
        private const string m_ACCOUNTGROUPMoniker = "Welririx.Billing.AccountGroup";

        /// <summary>
        /// The moniker string for the account subgroup definition.
        /// </summary>
        private const string m_SUBGROUPMoniker = "Welririx.Billing.SubGroup";

        /// <summary>
        /// The moniker string for the account area.
        /// </summary>
        private const string m_ACCOUNTAREAMoniker = "Welririx.Billing.Area";

        /// <summary>
        /// The moniker string for the account class.
        /// </summary>
        private const string m_ACCOUNTCLASSMoniker = "Welririx.Billing.Class";

        /// <summary>
        /// Represents the StateValue used to save and retrieve the
        /// winter average run task condition.
        /// </summary>
        private const string m_SVWINTERAVERAGERUNTASKCONDITION = "WinterAverageRunTaskCondition";

        /// <summary>
        /// Name of EditBox that contains billing Cycle code.
        /// </summary>
        private const string m_BillingCycleEditBox = "ebBillingCycle";

        /// <summary>
        /// Name of EditBox that contains group code.
        /// </summary>
        private const string m_GroupEditBox = "ebGroup";

        /// <summary>
        /// Name of EditBox that contains the subgroup code.
        /// </summary>
        private const string m_SubGroupEditBox = "ebSubGroup";

        /// <summary>
        /// Name of the EditBox that contains the account class
        /// </summary>
        private const string m_AccountClassEditBox = "ebAccountClass";

        /// <summary>
        /// Name of the EditBox that contains the account area
        /// </summary>
        private const string m_AccountAreaEditBox = "ebAccountArea";


        #endregion

        #region Protected overrides

        /// <summary>
        /// Get the Ascx file implementation.
        /// </summary>
        protected override string PageUrl
        {
            get
            {
                // PagePath is prefixed here, while TaskConfigPageName returns the bare file name.
                return PagePath + "/" + m_WINTERAVERAGETASKCONDITIONAscx;
            }
        }

        #endregion

        /// <summary>
        /// Returns object containing applet condition.
        /// </summary>
        public string TaskConfig
        {
            get
            {
                // The getter returns an empty string when no condition is stored, because nothing
                // is then written into actualResult.
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(WinterAverageRunTaskCondition));
                StringBuilder actualResult = new StringBuilder();
                System.IO.StringWriter stringWriter = new System.IO.StringWriter(actualResult);
                Result retval = Result.Success;

                //set the condition
                retval = GetWinterAverageRunStateValue(m_SVWINTERAVERAGERUNTASKCONDITION, out m_WinterAverageRunConfig);

                // A missing state value gives an error result rather than an exception, so the
                // getter still returns normally.
                if (retval.IsSuccess)
                {
                    if (m_WinterAverageRunConfig != null)
                    {
                        serializer.Serialize(stringWriter, m_WinterAverageRunConfig);
                    }
                }

                return actualResult.ToString();
            }

            set
            {
                // The value must not be null, because its Length is read without a check.
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(WinterAverageRunTaskCondition));
                System.IO.StringReader stringReader = null;

                // Only a non-empty string is parsed. An empty one leaves m_WinterAverageRunConfig
                // as it is, possibly null, and that is saved back unchanged.
                if (value.Length > 0)
                {
                    stringReader = new System.IO.StringReader(value);
                    // XmlSerializer.Deserialize throws InvalidOperationException on XML that does
                    // not match WinterAverageRunTaskCondition, and nothing here catches it.
                    m_WinterAverageRunConfig = (WinterAverageRunTaskCondition)serializer.Deserialize(stringReader);
                }

                //Set the state values with values obtained.
                this.SaveStateValue(m_SVWINTERAVERAGERUNTASKCONDITION, m_WinterAverageRunConfig);
            }
        }

        /// <summary>
        /// Gets the task condition that is set in the Condition tab.
        /// </summary>
        /// <param name="scheduleKey">The schedule key of the task.</param>
        /// <param name="condition">An object of type that will contain the condition.</param>
        /// <returns>Result of the operation.</returns>
        public Result GetCondition(int scheduleKey, out object condition)
        {
            Result retval = Result.Success;

            condition = null;

            // The edit boxes are read, validated and saved first, so the condition returned below
            // reflects the page as it is now.
            retval = GetControlValues();

            // The condition is read again even when GetControlValues failed. condition stays null
            // unless the combined result is a success.
            retval += GetWinterAverageRunStateValue(m_SVWINTERAVERAGERUNTASKCONDITION, out m_WinterAverageRunConfig);

            if (retval.IsSuccess)
            {
                condition = m_WinterAverageRunConfig;
            }

            return retval;
        }


        /// <summary>
        /// The string path of custom ascx control to use for configuring the particular
        /// WinterAverageTask.
        /// </summary>
        public string TaskConfigPageName
        {
            get
            {
                // This is the bare file name, without the PagePath prefix that PageUrl adds.
                return m_WINTERAVERAGETASKCONDITIONAscx;
            }
        }

        /// <summary>
        /// Clean all state variables.
        /// </summary>
        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();
            // The stored condition is cleared under the same key that TaskConfig and
            // GetControlValues save it under.
            this.ClearStateValue(m_SVWINTERAVERAGERUNTASKCONDITION);
        }

        /// <summary>
        /// Initialize the applet with passed parameters.
        /// </summary>
        /// <param name="p_Key">The key of the task definition.</param>
        /// <param name="p_Id">Welririx assigned id for the task.</param>
        /// <param name="p_sConfig">
        /// Course grain enabling and disabling of task.
        ///</param>
        /// <returns>The result of the operation.</returns>
        public Result InitViewEx(
            Object p_Key,
            String p_Id,
            String p_sConfig)
        {
            // Task key 1 is used when the caller gives none.
            return InitViewEx(p_Key, p_Id, p_sConfig, 1);
        }

        /// <summary>
        /// Initialize the applet with passed parameters.
        /// </summary>
        /// <param name="p_Key">The key of the task definition.</param>
        /// <param name="p_Id">Welririx assigned id for the task.</param>
        /// <param name="p_sConfig">
        /// Course grain enabling and disabling of task.
        ///</param>
        /// <param name="taskKey">The key of the task.</param>
        /// <returns>The result of the operation.</returns>
        public Result InitViewEx(
            Object p_Key,
            String p_Id,
            String p_sConfig,
            Int32 taskKey)
        {
            // This forwards to the five-argument overload with null as the last argument.
            return InitViewEx(p_Key, p_Id, p_sConfig, taskKey, null);
        }

        /// <summary>
        /// OnLoad method for the applet
        /// </summary>
        /// <returns>The result of the operation.</returns>
        protected override Result InitialLoad()
        {
            Result retval = Result.Success;

            // The edit boxes are filled only when a condition is already held, for example one set
            // through TaskConfig. SetControlValues then reads it again from the state value.
            if (m_WinterAverageRunConfig != null)
            {
                retval += SetControlValues();
            }

            return retval;
        }


        /// <summary>
        /// This method validates the content of the controls on the .ascx
        /// page.
        /// </summary>
        /// <returns>The result of the operation.</returns>
        public override Result OnValidate()
        {
            Result retval = Result.Success;
            // Validation and saving are one step: GetControlValues checks each code and calls
            // SaveStateValue only when every step succeeded.
            retval += GetControlValues();
            return retval;
        }

        /// <summary>
        /// This method sets the new winter average run task condition
        /// for the Task Schedules.
        /// </summary>
        /// <returns>Result of the operation.</returns>
        private Result SetWinterAverageRunTaskCondition()
        {
            Result retval = Result.Success;

            // This method needs an existing condition in the field and never creates one. It
            // resets every code to NullDefault.StringDefault, the counts to 0, IsProcessing to
            // false and the run key to 1, then saves.
            if (m_WinterAverageRunConfig != null)
            {
                m_WinterAverageRunConfig.BillingCycle = NullDefault.StringDefault;
                m_WinterAverageRunConfig.WinterAverageRunKey = 1;
                m_WinterAverageRunConfig.Group = NullDefault.StringDefault;
                m_WinterAverageRunConfig.SubGroup = NullDefault.StringDefault;
                m_WinterAverageRunConfig.AccountArea = NullDefault.StringDefault;
                m_WinterAverageRunConfig.AccountClass = NullDefault.StringDefault;
                m_WinterAverageRunConfig.NumberOfCalculatedAccounts = 0;
                m_WinterAverageRunConfig.NumberOfExceptionAccounts = 0;
                m_WinterAverageRunConfig.NumberOfProcessedAccounts = 0;
                m_WinterAverageRunConfig.IsProcessing = false;
                this.SaveStateValue(m_SVWINTERAVERAGERUNTASKCONDITION, m_WinterAverageRunConfig);
            }
            else
            {
                retval += new Result(this, AppletResultCodes.NULLComponent, ResultSeverity.Error,
                                          "WinterAverageRunConfig is NULL in SetWinterAverageRunTaskCondition().");
            }
            return retval;
        }

        /// <summary>
        /// This method returns the data from State Value
        /// </summary>
        /// <returns>Result of the operation.</returns>
        private Result GetWinterAverageRunStateValue(string p_sValueType, out WinterAverageRunTaskCondition p_objStateValue)
        {
            Result retval = Result.Success;
            WinterAverageRunTaskCondition l_objStateValue = null;
            // The out value is null whenever the result is an error. The cast below throws
            // InvalidCastException if anything other than a WinterAverageRunTaskCondition was
            // saved under the key.
            Object l_sStoredValue = GetStateValue(p_sValueType);

            if (l_sStoredValue != null)
            {
                l_objStateValue = (WinterAverageRunTaskCondition)l_sStoredValue;
            }
            else
            {
                // Attempt to locate the value could be unsuccessful, add the
                // result to the overall result at a lower severity.
                retval += new Result(this, AppletResultCodes.NULLComponent, ResultSeverity.Error,
                                          "StateValue NOT FOUND in GetWinterAverageRunStateValue.");
            }
            p_objStateValue = l_objStateValue;
            return retval;
        }

        /// <summary>
        /// This method gets the control values and assign the new values to 
        /// winter average run task condition objects and save it
        /// in the state value.
        /// </summary>
        /// <returns>Result of the operation.</returns>
        private Result GetControlValues()
        {
            Result retval = Result.Success;
            retval = GetWinterAverageRunStateValue(m_SVWINTERAVERAGERUNTASKCONDITION, out m_WinterAverageRunConfig);
            // One variable serves all five boxes. GetFormControlValue always overwrites it, with
            // NullDefault.StringDefault when the control is missing.
            String l_sControlValue = NullDefault.StringDefault;

            // Without a stored condition, no control is read and nothing is saved. The error from
            // the lookup is what gets returned.
            if (retval.IsSuccess && m_WinterAverageRunConfig != null)
            {

                //-----BEGIN: Store the billing cycle
                retval += GetFormControlValue(m_BillingCycleEditBox, ref l_sControlValue);
                // A value equal to NullDefault.StringDefault is not validated. It is stored as is,
                // which clears that code in the condition.
                if (retval.IsSuccess && l_sControlValue != NullDefault.StringDefault)
                {
                    retval += ValidateBillingCycle(l_sControlValue);
                }
                if (retval.IsSuccess)
                {
                    m_WinterAverageRunConfig.BillingCycle = l_sControlValue;
                }

                //---- END: Store the billing cycle code.
                //----BEGIN: Store the account group code.
                if (retval.IsSuccess)
                {
                    retval += GetFormControlValue(m_GroupEditBox, ref l_sControlValue);
                    if (retval.IsSuccess && l_sControlValue != NullDefault.StringDefault)
                    {
                        retval += ValidateAccountGroup(l_sControlValue);
                    }
                    if (retval.IsSuccess)
                    {
                        m_WinterAverageRunConfig.Group = l_sControlValue;
                    }
                }
                //----END: Store the account group code.

                //----BEGIN: Store the account subgroup code.
                if (retval.IsSuccess)
                {
                    retval += GetFormControlValue(m_SubGroupEditBox, ref l_sControlValue);
                    if (retval.IsSuccess && l_sControlValue != NullDefault.StringDefault)
                    {
                        retval += ValidateAccountSubgroup(l_sControlValue);
                    }
                    if (retval.IsSuccess)
                    {
                        m_WinterAverageRunConfig.SubGroup = l_sControlValue;
                    }
                }
                //----END: Store the account subgroup code.

                //----BEGIN: Store the account area code.
                if (retval.IsSuccess)
                {
                    retval += GetFormControlValue(m_AccountAreaEditBox, ref l_sControlValue);
                    if (retval.IsSuccess && l_sControlValue != NullDefault.StringDefault)
                    {
                        retval += ValidateAccountArea(l_sControlValue);
                    }
                    if (retval.IsSuccess)
                    {
                        m_WinterAverageRunConfig.AccountArea = l_sControlValue;
                    }
                }
                //----END: Store the account area code.
                //----BEGIN: Store the account class code.
                if (retval.IsSuccess)
                {
                    retval += GetFormControlValue(m_AccountClassEditBox, ref l_sControlValue);
                    if (retval.IsSuccess && l_sControlValue != NullDefault.StringDefault)
                    {
                        retval += ValidateAccountClass(l_sControlValue);
                    }
                    if (retval.IsSuccess)
                    {
                        m_WinterAverageRunConfig.AccountClass = l_sControlValue;
                    }
                }
                //----END: Store the account class code.  
            }
            // SaveStateValue is called only when every field was read and validated. On any
            // failure it is not called.
            if (retval.IsSuccess)
            {
                this.SaveStateValue(m_SVWINTERAVERAGERUNTASKCONDITION, m_WinterAverageRunConfig);
            }
            return retval;
        }

        /// <summary>
        /// This method validates the billing cycle by its code.
        /// </summary>
        /// <param name="p_sControlValue">The specified code.</param>
        /// <returns>Result of the operation.</returns>
        private Result ValidateBillingCycle(String p_sControlValue)
        {
            Result retval = Result.Success;

            // A code that trims to NullDefault.StringDefault is not looked up and passes.
            if (p_sControlValue.Trim() != NullDefault.StringDefault)
            {
                // Attempt to create a component that will be initialized with a
                // particular Billing Cycle.
                ICycle billingCycle = this.NewComponent(m_BILLINGCYCLEMoniker, base.CurrentUser) as ICycle;
                if (billingCycle != null)
                {
                    ((IComponentCode)billingCycle).Code = p_sControlValue;
                    // retval is replaced by the load result, not added to.
                    retval = ((IComponent)billingCycle).LoadByKey();
                    // Check to see if the particular record was not found.
                    if (retval.IsSuccess)
                    {
                        // A missing record comes back as a success marked IsNoDataFound, which is
                        // why that mark is checked inside the success branch.
                        if (retval.IsNoDataFound)
                        {
                            retval += ShowErrorMessage(m_iInvalidBillingCycle, "InvalidBillingCyle");
                        }
                    }
                    // If we cannot load the BillingCylce, then the retval is a general
                    // failure.
                    else
                    {
                        retval += new Result(this, AppletResultCodes.FAILLoad, ResultSeverity.Error,
                                          "BillingCyle LOAD FAILED in ValidateBillingCycle.");
                    }
                }

                // Otherwise, cast to component failed.
                else
                {
                    // NewComponent gave nothing that casts to ICycle for the billing cycle
                    // moniker.
                    retval += new Result(this, AppletResultCodes.NULLComponent, ResultSeverity.Error,
                                    "BillingCycle is NULL in ValidateBillingCycle.");
                }
            }
            return retval;
        }

        /// <summary>
        ///  This method shows error message to the user.
        /// </summary>
        /// <param name="p_iErrorCode">The user defined error code.</param>
        /// <param name="p_sMessageId">The unique message id.</param>
        /// <returns>The result of ShowError method.</returns>
        private Result ShowErrorMessage(int p_iErrorCode, string p_sMessageId)
        {
            Result retval = Result.Success;

            if (ServerApplication.Strings != null)
            {
                // p_sMessageId is replaced by its local text when it loads, so the result built
                // below carries that text rather than the id.
                retval += ServerApplication.Strings.LoadLocalString(ref p_sMessageId, this, p_sMessageId);
            }

            // If the local text fails to load, that failure is returned instead of the user
            // message.
            if (retval.IsSuccess)
            {
                // The severity is Return, not Error, and the code is the caller's field code, for
                // example 100 for an unknown account group. The new Result replaces retval.
                retval = new Result(p_iErrorCode, ResultSeverity.Return, p_sMessageId);
            }

            return retval;
        }

        /// <summary>
        /// Gets the form control value.
        /// </summary>
        /// <param name="p_sControlID">Control ID.</param>
        /// <param name="p_sControlValue">The specified control value.</param>
        /// <returns>Result of the operation.</returns>
        private Result GetFormControlValue(string p_sControlID, ref string p_sControlValue)
        {
            Result retval = Result.Success;
            string l_sControlValue = NullDefault.StringDefault;
            // The control is looked up by its decorated name, not the bare ID.
            object l_objValue = GetControlValue(GetDecoratedName(p_sControlID));

            if (l_objValue != null)
            {
                l_sControlValue = Converter.CastToString(l_objValue);
            }
            else
            {
                //When a control cannot be found, add a not found failure to the result.
                retval += new Result(this, AppletResultCodes.NOTFOUNDControl, ResultSeverity.Error,
                                          "Control " + p_sControlID + " NOT FOUND in GetFormControlValue.");
            }

            // The ref argument is always assigned. A missing control sets it to
            // NullDefault.StringDefault and also returns an error.
            p_sControlValue = l_sControlValue;

            return retval;
        }

        /// <summary>
        /// This method validate the account group by its code.
        /// </summary>
        /// <param name="p_sAccountGroupCode">The specified account group code.</param>
        /// <returns>Result of the operation.</returns>
        private Result ValidateAccountGroup(string p_sAccountGroupCode)
        {
            Result retval = Result.Success;
            IAccountGroup accountGroup = this.NewComponent(m_ACCOUNTGROUPMoniker, base.CurrentUser) as IAccountGroup;
            if (accountGroup != null)
            {
                ((IComponentCode)accountGroup).Code = p_sAccountGroupCode;
                // Unlike the cycle, area and class checks, the code is not trimmed or skipped when
                // empty. The load result is added to retval, and a failed load gets no FAILLoad
                // result of its own.
                retval += ((IComponent)accountGroup).LoadByKey();
                if (retval.IsNoDataFound)
                {
                    retval += ShowErrorMessage(m_iInvalidAccountGroup, "InvalidAccountGroup");
                }
            }
            else
            {
                retval += new Result(this, AppletResultCodes.NULLComponent, ResultSeverity.Error,
                                       "Null component AccountGroup in ValidateAccountGroup().");
            }
            return retval;
        }

        /// <summary>
        /// This method validate the account sub group by its code.
        /// </summary>
        /// <param name="p_sAccountSubgroupCode">The specified sub group code.</param>
        /// <returns>Result of the operation.</returns>
        private Result ValidateAccountSubgroup(string p_sAccountSubgroupCode)
        {
            Result retval = Result.Success;
            ISubGroup subGroup = this.NewComponent(m_SUBGROUPMoniker, base.CurrentUser) as ISubGroup;
            if (subGroup != null)
            {
                ((IComponentCode)subGroup).Code = p_sAccountSubgroupCode;
                // This works like ValidateAccountGroup: untrimmed code, load result added, and
                // IsNoDataFound checked without first checking for success.
                retval += ((IComponent)subGroup).LoadByKey();
                if (retval.IsNoDataFound)
                {
                    retval += ShowErrorMessage(m_iInvalidAccountSubgroup, "InvalidAccountSubgroup");
                }
            }
            else
            {
                retval += new Result(this, AppletResultCodes.NULLComponent, ResultSeverity.Error,
                                          "Null component SubGroup in ValidateSubGroup().");
            }
            return retval;
        }

        /// <summary>
        /// This method validates the account area code.
        /// </summary>
        /// <param name="p_sAccountArea">The account area code.</param>
        /// <returns>Result of the operation.</returns>
        private Result ValidateAccountArea(string p_sAccountArea)
        {
            Result retval = Result.Success;

            // Check to see if the account area is not blank.
            if (p_sAccountArea.Trim() != NullDefault.StringDefault)
            {
                IArea accountArea = this.NewComponent(m_ACCOUNTAREAMoniker, base.CurrentUser) as IArea;
                if (accountArea != null)
                {
                    ((IComponentCode)accountArea).Code = p_sAccountArea;
                    // As in ValidateBillingCycle, the load result replaces retval, and a missing
                    // record is a success marked IsNoDataFound.
                    retval = ((IComponent)accountArea).LoadByKey();
                    // Check to see if the particular record was not found.
                    if (retval.IsSuccess)
                    {
                        if (retval.IsNoDataFound)
                        {
                            retval += ShowErrorMessage(m_iInvalidAccountArea, "InvalidAccountArea");
                        }
                    }
                    // If we cannot load the AccountArea, then the retval is a general
                    // failure.
                    else
                    {
                        retval += new Result(this, AppletResultCodes.FAILLoad, ResultSeverity.Error,
                                          "AccountArea LOAD FAILED in ValidateAccountArea.");
                    }
                }
                // Otherwise, cast to component failed.
                else
                {
                    retval += new Result(this, AppletResultCodes.NULLComponent, ResultSeverity.Error,
                                    "AccountArea is NULL in ValidateAccountArea.");
                }
            }
            return retval;
        }

        /// <summary>
        /// This method validates the account class code.
        /// </summary>
        /// <param name="p_sAccountClass">The account class code.</param>
        /// <returns>Result of the operation.</returns>
        private Result ValidateAccountClass(string p_sAccountClass)
        {
            Result retval = Result.Success;

            // Check to see if the account class is not blank.
            if (p_sAccountClass.Trim() != NullDefault.StringDefault)
            {
                // Attempt to create a component that will be initialized with a
                // particular account Class.
                IClass accountClass = this.NewComponent(m_ACCOUNTCLASSMoniker, base.CurrentUser) as IClass;
                if (accountClass != null)
                {
                    ((IComponentCode)accountClass).Code = p_sAccountClass;
                    // As in ValidateBillingCycle, the load result replaces retval, and a missing
                    // record is a success marked IsNoDataFound.
                    retval = ((IComponent)accountClass).LoadByKey();
                    // Check to see if the particular record was not found.
                    if (retval.IsSuccess)
                    {
                        if (retval.IsNoDataFound)
                        {
                            retval += ShowErrorMessage(m_iInvalidAccountClass, "InvalidAccountClass");
                        }
                    }
                    // If we cannot load the AccountClass, then the retval is a general
                    // failure.
                    else
                    {
                        retval += new Result(this, AppletResultCodes.FAILLoad, ResultSeverity.Error,
                                          "AccountClass LOAD FAILED in ValidateAccountClass.");
                    }
                }
                // Otherwise, cast to component failed.
                else
                {
                    retval += new Result(this, AppletResultCodes.NULLComponent, ResultSeverity.Error,
                                    "AccountClass is NULL in ValidateAccountClass.");
                }
            }
            return retval;
        }

        /// <summary>
        /// This method sets all the control values fetched from the
        /// winter average run task condition.
        /// </summary>
        /// <returns>Result of the operation.</returns>
        private Result SetControlValues()
        {
            Result retval = Result.Success;
            // The values come from the state value, not from the field, so the controls show what
            // was last saved.
            retval = GetWinterAverageRunStateValue(m_SVWINTERAVERAGERUNTASKCONDITION, out m_WinterAverageRunConfig);

            if (retval.IsSuccess && m_WinterAverageRunConfig != null)
            {

                //Assign billing cycle value to control
                retval += AssignValueToControl(m_BillingCycleEditBox, m_WinterAverageRunConfig.BillingCycle);

                //Assign account group value to control
                if (retval.IsSuccess)
                {
                    // Filling stops at the first control that cannot be set, and the later
                    // controls keep their current values.
                    retval += AssignValueToControl(m_GroupEditBox, m_WinterAverageRunConfig.Group);
                }

                //Assign subgroup value to control
                if (retval.IsSuccess)
                {
                    retval += AssignValueToControl(m_SubGroupEditBox, m_WinterAverageRunConfig.SubGroup);
                }

                //Assign account area value to control.
                if (retval.IsSuccess)
                {
                    retval += AssignValueToControl(m_AccountAreaEditBox, m_WinterAverageRunConfig.AccountArea);
                }

                //Assign account class value to control.
                if (retval.IsSuccess)
                {
                    retval += AssignValueToControl(m_AccountClassEditBox, m_WinterAverageRunConfig.AccountClass);
                }
            }

            return retval;
        }

        /// <summary>
        /// This method assign the value obtained from database to 
        /// controls.
        /// </summary>
        /// <param name="p_sControlID">Specifies the control Id.</param>
        /// <param name="p_sValue">The value of field.</param>
        /// <returns>The result of the SetValue operation.</returns>
        private Result AssignValueToControl(string p_sControlID, string p_sValue)
        {
            Result retval = Result.Success;

            // Attempt to assign the value to the particular control.
            retval += base.SetControlValue(GetDecoratedName(p_sControlID), p_sValue);

            // If there was an unsuccessful attempt to set the control value, add the result
            // to the retval at a lower severity.
            // When a control cannot be found, add a not found failure to the result.
            if (!retval.IsSuccess)
            {
                // Any failure of SetControlValue is reported as a missing control and added to the
                // original result.
                retval += new Result(this, AppletResultCodes.NOTFOUNDControl, ResultSeverity.Error,
                                          "Control not found " + p_sControlID + " in AssignValueToControl().");
            }
            return retval;
        }

        #region IApplet Members

        /// <summary>
        /// This class stores our applet result codes
        /// </summary>
        private struct AppletResultCodes
        {
            /// <summary>
            /// These are this applet's own failure codes. They are separate from the field codes
            /// 100 to 500 that go through ShowErrorMessage.
            /// </summary>
            public const long NULLComponent = 0;
            public const long NOTFOUNDControl = 1;
            public const long FAILLoad = 3;
        }
        #endregion
    }
}
