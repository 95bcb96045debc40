/*
 * Captures one display's connection and selection settings, copied from a DisplayDeviceInfo when
 * the struct is built: transport flags, socket and serial addresses, the memories and datapoint
 * sets on offer, and the user's current pick among them. Equality, hashing and ordering use only
 * DisplayKey and InstanceNumber. Equality also requires that both sides have DisplayInfo or both
 * lack it. GridX and GridY store nothing here and read and write DisplayInfo.Setup directly.
 */
using System;

namespace CalAppPlatform
{
	public struct DisplayInitObject : IDisplayInitObject
	{
		#region Fields
		private DisplayDeviceInfo displayInfo;
		/// <summary>
		/// Readonly and assigned only in the constructor, so the identity used by ==, GetHashCode
		/// and CompareTo is fixed once the value exists.
		/// </summary>
		public readonly string DisplayKey;
		int displayID;
		bool ir;
		bool exe;
		bool comm;
		bool addressable;
		string dll;
		bool socket;
		int socketPort;
		public bool SupportsCalmanDiscovery;
		int commPort;
		int commGroup;
		int commID;
		string ip;
		int instanceNumber;
		#endregion

		#region Public Properties
		public DisplayDeviceInfo DisplayInfo 
		{
			get
			{
				return displayInfo;
			}
			set
			{
				displayInfo = value;
			}
		}
		public int DisplayID
		{
			get
			{
				return displayID;
			}
			private set
			{
				displayID = value;
			}
		}

		public bool IR
		{
			get
			{
				return ir;
			}
			set
			{
				ir = value;
			}
		}

		public bool EXE
		{
			get
			{
				return exe;
			}
			set
			{
				exe = value;
			}
		}
		public bool COMM
		{
			get
			{
				return comm;
			}
			set
			{
				comm = value;
			}
		}
		public bool Addressable
		{
			get
			{
				return addressable;
			}
			private set
			{
				addressable = value;
			}
		}

		public string Dll
		{
			get
			{
				return dll;
			}
			private set
			{
				dll = value;
			}
		}

		public bool Socket
		{
			get
			{
				return socket;
			}
			set
			{
				socket = value;
			}
		}

		public int SocketPort
		{
			get
			{
				return socketPort;
			}
			set
			{
				socketPort = value;
			}
		}

		public int GridX
		{
			get
			{
				return DisplayInfo.Setup.GridX ;
			}
			set
			{
				DisplayInfo.Setup.GridX = value;
			}
		}

		public int GridY
		{
			get
			{
				return DisplayInfo.Setup.GridY;
			}
			set
			{
				DisplayInfo.Setup.GridY = value;
			}
		}

		public int CommPort
		{
			get
			{
				return commPort;
			}
			set
			{
				commPort = value;
			}
		}
		public int CommGroup
		{
			get
			{
				return commGroup;
			}
			set
			{
				commGroup = value;
			}
		}

		public int CommID
		{
			get
			{
				return commID;
			}
			set
			{
				commID = value;
			}
		}

		public string IP
		{
			get
			{
				return ip;
			}
			set
			{
				ip = value;
			}
		}


		public int InstanceNumber
		{
			get
			{
				return instanceNumber;
			}
			set
			{
				instanceNumber = value;
			}
		}
		#endregion

		#region Public Readonly Fields
		/// <summary>
		/// Both arrays come straight from DisplayInfo; readonly fixes the references but not the
		/// arrays' elements.
		/// </summary>
		public readonly MemorySetting[] MemoriesAvailable;
		public readonly DatapointSetDescription[] DataPointsAvailable;
		#endregion
		/// <summary>
		/// User Selected object
		/// </summary>
		public string Datapoints;//user selected
		/// <summary>
		/// User Selected Memory
		/// </summary>
		public int Memory;//user select
		



		/// <summary>
		/// 
		/// </summary>
		/// <param name="displayKey">Key to the cal.sys to find a display</param>
		/// <param name="instanceNumber">Instance number which allows multiple diaplastypes to be simulated</param>
		/// <param name="displayInfo"></param>
		public DisplayInitObject(string displayKey, int instanceNumber, DisplayDeviceInfo displayInfo):this()
		{
			// Chaining to this() zero-initializes every field first, which a struct constructor
			// needs before it may call property setters such as DisplayInfo.
			DisplayInfo = displayInfo;
			DisplayID = displayInfo.Value;
			DisplayKey = displayKey;
			InstanceNumber = instanceNumber;


			IR = DisplayInfo.Setup.IR;
			EXE = DisplayInfo.Setup.EXE;
			COMM = DisplayInfo.Setup.Com;
			Socket = displayInfo.Setup.Socket;


			SupportsCalmanDiscovery = displayInfo.Setup.SupportsCalmanDiscovery;
			Addressable = displayInfo.Setup.Addressable;

			MemoriesAvailable = displayInfo.Memories;
			DataPointsAvailable = displayInfo.DatapointsOriginal;

			// Selections default to the first memory ID and the first datapoint mask on offer, or
			// to 0 and an empty string when a list is null or empty.
			Memory = 0;
			Datapoints = "";
			if ((MemoriesAvailable != null) && (MemoriesAvailable.Length > 0))
			{
				Memory = MemoriesAvailable[0].MemoryID;
			}
			if ((DataPointsAvailable != null) && (DataPointsAvailable.Length > 0))
			{
				Datapoints = DataPointsAvailable[0].DataPointMask;
			}

			Dll = DisplayInfo.Dll;

			// Serial settings start at port 0, group 1 and ID 1 whatever DisplayInfo holds.
			CommPort = 0;
			CommGroup = 1;
			CommID = 1;

			SocketPort = displayInfo.Setup.Port;
			// Since GridX and GridY forward to DisplayInfo.Setup, these two assignments write each
			// value back to where it was read from.
			GridX = displayInfo.Setup.GridX;
			GridY = displayInfo.Setup.GridY;
			IP = displayInfo.Setup.Address;
			Notes = displayInfo.Setup.Notes;
			Delay = 0;

		}

		public string Notes;
		public double Delay;


		#region Hash methods
		public static bool operator ==(DisplayInitObject initObject1, DisplayInitObject initObject2)
		{
			// Ports, flags, notes and selections are ignored: ("A", 1) equals ("A", 1) even when
			// their IPs differ, but not when only one side has DisplayInfo.
			if ((initObject1.DisplayKey == initObject2.DisplayKey) && (initObject1.InstanceNumber == initObject2.InstanceNumber))
			{
				if ((initObject1.DisplayInfo != null && initObject2.DisplayInfo != null) ||
					(initObject1.DisplayInfo ==null && initObject2.DisplayInfo == null))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}

		public static bool operator !=(DisplayInitObject initObject1, DisplayInitObject initObject2)
		{
			return !(initObject1 == initObject2);
		}

		public override int GetHashCode()
		{
			// Built from the same two fields that == compares, so values that compare equal hash
			// alike.
			return this.DisplayKey.GetHashCode() ^ this.InstanceNumber.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			var tempType = obj?.GetType();
			// An exact type match is required; a null obj yields a null type and returns false.
			if (tempType == typeof(DisplayInitObject))
			{
				return this == (DisplayInitObject)obj;
			}
			return false;
		}


		public int CompareTo(DisplayInitObject obj)
		{
			var comparision = string.Compare(DisplayKey, obj.DisplayKey);
			if (comparision != 0)
			{
				return comparision;
			}
			else
			{
				// With equal keys the instance numbers decide: instances 3 and 1 give 2, so the
				// first sorts after the second.
				return InstanceNumber - obj.InstanceNumber;
			}
		}

		#endregion
	}
}
