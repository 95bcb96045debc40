using System;

namespace Selretec.Rest.DTO
{
    /// <summary>
    /// Who is calling and through which instrument connection; handed to every proxy call and kept in
    /// FunctionalitySetting.User and the start-up output.
    /// </summary>
    [Serializable]
    public class UserIdentity
    {
        public string UserId { get; set; }

        public string TenantId { get; set; }

        public string InstrumentId { get; set; }

        public string ConnectId { get; set; }

        public string ComPort { get; set; }

        public string ComInstrumentType { get; set; }

        public string WindowDocumentId { get; set; }

        public TenantContext UserTenantContext { get; set; }
    }
}
