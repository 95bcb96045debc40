/*
 * History entry on /UserInstrumentStatusHistory, which also accepts PATCH; it holds a
 * UserInstrumentStatus id and records the status text, an integer operation id and a scenario
 * string for one change.
 */
using System;
using ServiceStack.ServiceHost;
using Selretec.Rest.Interface;

namespace Selretec.Rest.DTO
{
    [Route("/UserInstrumentStatusHistory", "GET,POST,PUT,DELETE,PATCH")]

	public class UserInstrumentStatusHistory
	{
	#region Properties

	public string UserInstrumentStatusHistoryId { get; set; }

	public string UserInstrumentStatusId { get; set; }

	public string TenantId { get; set; }

	public string UserId { get; set; }

	public string InstrumentCode { get; set; }

    public string ConnectId { get; set; }

    public string StatusValue { get; set; }

    /// <summary>
    /// Plain int, so it defaults to 0 when not sent.
    /// </summary>
    public int OperationId { get; set; }

    public string Scenario { get; set; }

	public string CreatedBy { get; set; }

	public DateTime? CreatedDate { get; set; }

	public string UpdatedBy { get; set; }

	public DateTime? UpdatedDate { get; set; }

		#endregion
	}}
