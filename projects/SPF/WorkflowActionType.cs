/// <summary>
/// Public enum listing ten workflow actions on steps and on whole workflows.
/// </summary>
public enum WorkflowActionType
{
    ClaimStep,
    DeleteWorkflow,
    MultipleReject,
    MultipleSignoff,
    Rejectstep,
    RejectWorkflow,
    SignOffStep,
    TerminateWorkflow,
    ReassignStep,
    SaveStepChangesOnly
}
