	/// <summary>
	/// Summary description for RENVATECWorkflowStep.
	/// </summary>
	public class RENVATECWorkflowStep
	{
		#region Fields

		private RENVATECLoginUser mobjLoginUser = null;

		/// <summary>
		/// The three links are of this same type and are stored exactly as given. The constructor
		/// does not make a neighbour point back to this instance.
		/// </summary>
		private RENVATECWorkflowStep mobjStep = null;
		private RENVATECWorkflowStep mobjNextStep = null;
		private RENVATECWorkflowStep mobjPreviousStep = null;

		#endregion

		#region properties
		/// <summary>
		/// Returns the step passed as pobjStep, which is a separate object, not this instance.
		/// </summary>
		public RENVATECWorkflowStep ThisStep
		{
			get{return mobjStep;}
		}

		public RENVATECWorkflowStep NextStep
		{
			get{return mobjNextStep;}
		}

		public RENVATECWorkflowStep PreviousStep
		{
			get{return mobjPreviousStep;}
		}

		#endregion
		#region constructors

		/// <summary>
		/// Any step argument may be null, for example a null previous step for the first step in a
		/// chain.
		/// </summary>
		public RENVATECWorkflowStep(RENVATECLoginUser pobjLoginUser, RENVATECWorkflowStep pobjStep, RENVATECWorkflowStep pobjPreviousStep, RENVATECWorkflowStep pobjNextStep)
		{
			mobjLoginUser = pobjLoginUser;
			mobjStep = pobjStep;
			mobjPreviousStep = pobjPreviousStep;
			mobjNextStep= pobjNextStep;
		}

		#endregion
}
