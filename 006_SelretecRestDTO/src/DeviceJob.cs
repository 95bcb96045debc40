/*
 * Defines the device job request and three exception types. DeviceJob is a ServiceStack request on
 * several routes, including POST-only /ProcessDeviceJob, and returns DeviceJob to typed clients.
 * Its constructor seeds the response list, so a fresh instance never has it null. All three
 * exceptions derive from Exception. The first takes an error code and a comment through its
 * constructors; the other two expose only a settable ErrorCode.
 */
using System;
using ServiceStack.ServiceHost;
using System.Collections.Generic;

namespace Selretec.Rest.DTO
{
    /// <summary>
    /// Id-only lookup uses its own /devicejobId prefix because /devicejob/{x} binds x to TenantId.
    /// </summary>
    [Route("/devicejobId/{Id}", "GET")]
    [System.Serializable]
    [Route("/ProcessDeviceJob", "POST")]
    [Route("/devicejob", "GET,POST,PUT,DELETE")]
    [Route("/devicejob/{TenantId}", "GET")]
    [Route("/devicejob/{TenantId}/{Id}", "GET")]
    [Api("GET or DELETE a single deviceJob by Id. Use POST to create a new devicejob and PUT to update it")]
    public class DeviceJob : IReturn<DeviceJob>
    {
        /// <summary>
        /// Runs before any property setter, so the null check always passes and every new job gets
        /// an empty list. A value set afterwards, such as by an object initializer, replaces it.
        /// </summary>
        public DeviceJob()
        {
            if (DeviceResponseDictionary == null)
            {
                DeviceResponseDictionary = new List<ResponseDictionary>();
            }
        }        

        #region Properties

        public string Id { get; set; }

        public string TenantId { get; set; }

        public string FunctionalityName { get; set; }

        public string JobStatus { get; set; }

        public string FromUserID { get; set; }

        public string InstrumentCode { get; set; }

        public DateTime? RequestedDate { get; set; }

        public DateTime? RequestCompletedDate { get; set; }

        public string ToAgentId { get; set; }

        public string DeviceResponse { get; set; }

        public string FailMessage { get; set; }

        public List<ResponseDictionary> DeviceResponseDictionary { get; set; }

        /// <summary>
        /// Values are untyped objects, so readers must cast them.
        /// </summary>
        public Dictionary<string, object> InputSettings { get; set; }

        public Dictionary<string, Dictionary<string, string>> CalculatedColorValue { get; set; }
        #endregion
    }

    public class SpectraMagicAppException : Exception
    {
        #region Constructors

        public SpectraMagicAppException()
        {
        }

        public SpectraMagicAppException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// The message goes to the base Exception. Only this constructor and the three-argument one
        /// set ErrorCode, so the other two leave it null.
        /// </summary>
        public SpectraMagicAppException(string message, string errorCode)
            : base(message)
        {
            this.ErrorCode = errorCode;
        }

        public SpectraMagicAppException(string message, string errorCode, string comment)
            : base(message)
        {
            this.ErrorCode = errorCode;
            // Comment is set only here, so every other constructor leaves it null.
            this.Comment = comment;
        }
        #endregion

        #region Properties

        public string ErrorCode { get; set; }

        public string Comment { get; set; }

        #endregion
    }
    public class RuleEngineCommException : Exception
    {
        #region Constructors

        public RuleEngineCommException()
        {
        }

        public RuleEngineCommException(string message)
            : base(message)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// No constructor sets this, so it stays null unless assigned after construction.
        /// </summary>
        public string ErrorCode { get; set; }

        #endregion
    }
    public class CommunicationException : Exception
    {
        #region Constructors

        public CommunicationException()
        {
        }

        public CommunicationException(string message)
            : base(message)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// As with RuleEngineCommException, this can only be assigned after construction.
        /// </summary>
        public string ErrorCode { get; set; }

        #endregion
    }
}
