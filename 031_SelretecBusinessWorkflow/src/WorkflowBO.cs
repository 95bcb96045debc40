/*
 * Plain data holders describing a per-tenant device workflow as an ordered list of steps. Each
 * step names a target namespace and method and carries its own logging flag.
 */
using System.Collections.Generic;

namespace Selretec.BusinessWorkflow
{
    public class WorkflowStep
    {
        public int Sequence { get; set; }

        public string TargetNamespace { get; set; }

        public string MethodName { get; set; }

        public bool IsLogEnabled { get; set; }
    }

    public class DeviceWorkFlow
    {
        public string TenantId { get; set; }

        public string TenantName { get; set; }

        public string UserName { get; set; }

        public List<WorkflowStep> WorkFlowSteps { get; set; }
    }
}
