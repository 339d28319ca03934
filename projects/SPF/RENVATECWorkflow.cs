/*
 * Holds a login user and a workflow object given at construction and exposes the workflow's first
 * step through a read-only property.
 */
using SPF.Client.Schema.Interface;

    /// <summary>
    /// Workflow method master holder.
    /// </summary>
    public class RENVATECWorkflow
    {
        private RENVATECLoginUser mobjLoginUser = null;
        private IObject mobjWorkflow = null;
        private RENVATECWorkflowStep mobjFirstStep = null;

        /// <summary>
        /// Both references are stored as given, with no null checks.
        /// </summary>
        public RENVATECWorkflow(RENVATECLoginUser pobjLoginUser, IObject pobjWorkflow)
        {
            this.mobjLoginUser = pobjLoginUser;
            this.mobjWorkflow = pobjWorkflow;
        }

        public RENVATECWorkflowStep FirstStep
        {
            get
            {
                return this.mobjFirstStep;
            }
        }
    }
