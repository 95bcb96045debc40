/*
 * Declares the contract for a monitor's capability support. Callers read and write capability
 * values by byte code, can save a new value through an overload, and are signalled by an event
 * when values change.
 */
using System;
using System.Collections.Generic;

namespace ClientPlatform
{
	public interface IMonitorDDCSupport
	{
		event EventHandler DDC_ValsChanged;

		byte[] ExcludedCaps { get; }

		VCP_Props VCP_Description { get; }

		bool DDC_Supported { get; }

		bool DDC_DefaultsSet { get; }

		string LowLevelCaps { get; }

        bool DDC_Enabled { get; set; }

		bool Reliable { get; }

        void InitializeDDC_Enabled(bool initialValue);

		/// <summary>
		/// Returns a bool and fills four ref values for one capability code, so callers must assign
		/// each variable before passing it.
		/// </summary>
		bool GetLLCapVals(byte cap, ref ushort currentVal, ref ushort maxVal, ref ushort increment, ref ushort defaultVal);
		void SetLLCapVal(byte cap, ushort newVal);
		void SetLLCapVal(byte cap, ushort newVal, bool saveNewVal);

		void CreateDefaultDDC();
        void ResotreCapValues(Dictionary<int, int> restoredVals);

    }
}
