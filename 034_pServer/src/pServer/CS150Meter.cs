/*
 * Wraps a color-meter SDK behind methods that return the SDK's integer error code and hand results
 * back through ref or out parameters. Most methods fetch the object from
 * LightColorMISDK.GetInstance(), forward a port number and convert between the SDK's types and
 * plain ints, doubles or the XYZValues struct. InitializeMeter connects, fills the device list,
 * picks a port when exactly one device is present and switches to automatic measurement time. The
 * only state kept between calls is a port-to-serial dictionary, a selected port and an initialized
 * flag. The lookups by index and by serial read that dictionary, so InitializeMeter,
 * GetDeviceCount or GetDeviceSerialNumber must have filled it first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dradevio;

namespace pServer
{
    /// <summary>
    /// Plain value holder for three doubles, filled field by field from the SDK's XYZ object.
    /// </summary>
    public struct XYZValues
    {
        public double X;
        public double Y;
        public double Z;
    };

    class PELBENEXSecurity
    {
        public static byte m_encryptKey = (byte)'?';
    }

    /// <summary>
    /// State is per instance, so each CS150Meter keeps its own device list, selected port and
    /// initialized flag.
    /// </summary>
    public class CS150Meter
    {
      /***************************
        * public functions.        *
        ***************************/
     public bool IsInitialized()
     {
       return bInitialized;
     }

     public int InitializeMeter(int comport = 0)
     {
       LightColorMISDK dll = LightColorMISDK.GetInstance();
       ReturnMessage ret = new ReturnMessage();

      /* Connect to the device. */
      ret = dll.Connect(comport);
      // A failed connect returns here and leaves bInitialized unchanged.
      if (ret.errorCode != ErrorDefine.KmSuccess)
      {
        Console.WriteLine("Error in Connect(): {0}", ret.errorCode);
       return ret.errorCode;
      }
      else
      {
        /* Get the device list. */
        myDevices = new Dictionary<int, string>();
        // This call's code replaces the connect result and is not checked, so the device count is
        // used whatever it returned.
        ret = dll.GetDeviceList(out myDevices);
        // With exactly one device its key becomes comPort; zero or several devices set comPort to
        // 0, and the caller must pick a port later.
        if (myDevices.Count == 1)
        {
          comPort = myDevices.First().Key;
        }
        else
        {
          comPort = 0;
        }
      }

      /* Configure the automatic measurement time */
      SetAutoMeasurementTime(comport);
      // The flag is set regardless of the automatic-time result, whose code is discarded; the
      // method returns the device-list call's code.
      bInitialized = true;

       return ret.errorCode;
       }

     public int DisconnectMeter(int comport = 0)
     {
       /* Declare a variable to store the result that you get after executing the function. */
       ReturnMessage ret = new ReturnMessage();
       LightColorMISDK dll = LightColorMISDK.GetInstance();

       /* Disconnect from the device. */
       ret = dll.DisConnect(comport);
        // The flag is cleared even when DisConnect reports an error.
        bInitialized = false;

        return ret.errorCode;
     }

     public int GetMeasurementStatus(ref int state, int comport = 0)
     {
       ReturnMessage ret = new ReturnMessage();
       MeasStatus meas;

       LightColorMISDK dll = LightColorMISDK.GetInstance();
       // A single poll with no waiting, unlike Measure, which repeats this until the status
       // changes.
       ret = dll.PollingMeasurement(out meas, comport);

       state = (int)meas;   // returns integer from enumeration
       return ret.errorCode;
     }

    public int Measure(int comport)
      {

      ReturnMessage ret = new ReturnMessage();
      LightColorMISDK dll = LightColorMISDK.GetInstance();

      ret = dll.Measure(comport);

      if (ret.errorCode != ErrorDefine.KmSuccess)
      {
        Console.WriteLine("Error in Measure(): {0}", ret.errorCode);
        return ret.errorCode;
      }

      MeasStatus meas;
      // Polls with no delay and no timeout, so the call blocks as long as the device reports
      // Measuring; any polling error ends it early.
      do
      {
        ret = dll.PollingMeasurement(out meas, comport);
        if (ret.errorCode != ErrorDefine.KmSuccess)
        {
          Console.WriteLine("Error in PollingMeasurement(): {0}", ret.errorCode);
          return ret.errorCode;
        }
      } while (meas == MeasStatus.Measuring);

        // Reached only after a successful poll, so this is always the success code.
        return ret.errorCode;
      }


     public int MeasureXYZ(ref XYZValues myXYZ, int comport = 0)
     {

       ReturnMessage ret = new ReturnMessage();
       LightColorMISDK dll = LightColorMISDK.GetInstance();

       ret = dll.Measure(comport);

       if (ret.errorCode != ErrorDefine.KmSuccess)
       {
         Console.WriteLine("Error in Measure(): {0}", ret.errorCode);
         return ret.errorCode;
       }

       MeasStatus meas;
       do
       {
         ret = dll.PollingMeasurement(out meas, comport);
         if (ret.errorCode != ErrorDefine.KmSuccess)
         {
           Console.WriteLine("Error in PollingMeasurement(): {0}", ret.errorCode);
           return ret.errorCode;
         }
       } while (meas == MeasStatus.Measuring);

       /* Read the measurement result. */
       XYZ XYZdata = new XYZ(0, 0, 0);
       // Reads the most recent result only after polling has left the Measuring state.
       ret = dll.ReadLatestData(XYZdata, comport);
       if (ret.errorCode != ErrorDefine.KmSuccess)
       {
         Console.WriteLine("Error in ReadLatestData(): {0}", ret.errorCode);
         return ret.errorCode;
       }

       // Copied only after every step succeeded, so on any error the caller's struct keeps its
       // earlier values.
       myXYZ.X = XYZdata.X;
       myXYZ.Y = XYZdata.Y;
       myXYZ.Z = XYZdata.Z;

       return ret.errorCode;
     }

     /// <summary>
     /// Fills fixed values without touching the device and always returns success.
     /// </summary>
     public int TestStruct(ref XYZValues myXYZ)
     {
       XYZValues myData;

       myData.X = 0.55555555;
       myData.Y = 0.66666666;
       myData.Z = 0.77777777;

       myXYZ = myData;

       return ErrorDefine.KmSuccess;
     }

     public int SetBackLight(bool On, int comport = 0)
     {
       LightColorMISDK dll = LightColorMISDK.GetInstance();

       ReturnMessage ret = new ReturnMessage();
       // The initial ON is overwritten in both branches.
       BackLightMode bklight = BackLightMode.ON;

       if (On)
       {
         bklight = BackLightMode.ON;
       }
       else
       {
         bklight = BackLightMode.OFF;
       }
       ret = dll.SetBackLightOnOff(bklight, comport);

       return ret.errorCode;
     }

     public int SetMeasurementTime(double time, int comport = 0)
     {
       LightColorMISDK dll = LightColorMISDK.GetInstance();

       ReturnMessage ret = new ReturnMessage();
       MeasurementTime meastime = new MeasurementTime();

       // Setting a time also switches the meter to manual mode; the unit of time is whatever the
       // SDK expects.
       meastime.MeasTimeMode = MeasTimeMode.ManualMeasurementTime;
       meastime.ManualMeasurementTime = time;

       ret = dll.SetMeasurementTime(meastime, comport);

       return ret.errorCode;
     }

     public int GetMeasurementTime(ref double time, int comport = 0)
     {

       LightColorMISDK dll = LightColorMISDK.GetInstance();
       ReturnMessage ret = new ReturnMessage();
       MeasurementTime meastime = new MeasurementTime();

       ret = dll.GetMeasurementTime(out meastime, comport);
       // Reports the manual time field whatever the current mode is, and writes it even when the
       // call fails.
       time = meastime.ManualMeasurementTime;

       return ret.errorCode;
     }

     public int SetAutoMeasurementTime(int comport = 0)
     {
       LightColorMISDK dll = LightColorMISDK.GetInstance();

       ReturnMessage ret = new ReturnMessage();
       MeasurementTime meastime = new MeasurementTime();

       // Only the mode is set; the manual time field keeps the default of a new MeasurementTime.
       meastime.MeasTimeMode = MeasTimeMode.AutoMeasurementTime;

       ret = dll.SetMeasurementTime(meastime, comport);

       return ret.errorCode;
     }

     public int SetCalibrationChannel(int channel, int comport = 0)
     {
       LightColorMISDK dll = LightColorMISDK.GetInstance();
       ReturnMessage ret = new ReturnMessage();

       ret = dll.SetCalibrationCh(channel, comport);

       return ret.errorCode;
     }

     public int GetCalibrationChannel(ref int channel, int comport = 0)
     {
       LightColorMISDK dll = LightColorMISDK.GetInstance();
       ReturnMessage ret = new ReturnMessage();

       int ch;
       ret = dll.GetCalibrationCh(out ch, comport);
       // Copied even when the SDK call fails, so check the returned code before using channel.
       channel = ch;

       return ret.errorCode;
     }

     public int SetTargetChannel(int channel, int comport = 0)
     {

       LightColorMISDK dll = LightColorMISDK.GetInstance();
       ReturnMessage ret = new ReturnMessage();

       ret = dll.SetCurrentTargetCh(channel, comport);

       return ret.errorCode;
     }

     public int GetTargetChannel(ref int channel, int comport = 0)
     {

       LightColorMISDK dll = LightColorMISDK.GetInstance();
       ReturnMessage ret = new ReturnMessage();

       int ch;
       ret = dll.GetCurrentTargetCh(out ch, comport);
       // Same pattern as GetCalibrationChannel: the value is copied whether or not the call
       // succeeded.
       channel = ch;

       return ret.errorCode;
     }

      /**
      * Get the count of connected devices.
      *
      * @count:	Count of connected devices
      */
     public int GetDeviceCount(ref int count)
     {
       LightColorMISDK dll = LightColorMISDK.GetInstance();
       ReturnMessage ret = new ReturnMessage();

       /* Store the connected device data. */
       myDevices = new Dictionary<int, string>();

       /* Get the device list. */
       ret = dll.GetDeviceList(out myDevices);

       // Replacing myDevices refreshes the list that GetDevicePortByIndex and
       // GetDevicePortBySerial read.
       deviceCount = myDevices.Count;
       count = deviceCount;

       return ret.errorCode;
     }

     /**
      * Get a connected device port using its index.
      *
      * @index:	Device index
      * @port:	Device port
      */
     public int GetDevicePortByIndex(int index, ref int port)
     {
       LightColorMISDK dll = LightColorMISDK.GetInstance();
       ReturnMessage ret = new ReturnMessage();
       int i = 0;

       // Starts as failure so an out-of-range index leaves port unchanged. A negative index passes
       // the bound check, but i never equals it, so it also fails.
       ret.errorCode = ErrorDefine.ErGetFailed;

       deviceCount = myDevices.Count;
       if (index < deviceCount)
         {
         // Counts entries in the dictionary's enumeration order; with entries {3:"A", 5:"B"},
         // index 1 gives port 5.
         foreach (KeyValuePair<int, string> device in myDevices)
           {
           if (index == i)
             {
             port = device.Key;
             ret.errorCode = ErrorDefine.KmSuccess;
             break;
           }
           i++;
         }
       }
       return ret.errorCode;
     }

     /**
      * Get a connected device serial number.
      *
      * @port:	Device port number
      * @serial:	Device serial number
      */
     public int GetDeviceSerialNumber(int port, out string serial)
     {

       LightColorMISDK dll = LightColorMISDK.GetInstance();
       ReturnMessage ret = new ReturnMessage();

       myDevices.Clear();

       /* Declare a dictionary to store connected devices. */
       myDevices = new Dictionary<int, string>();

       ret = dll.GetDeviceList(out myDevices);

       // Refreshes the cached list and count, just as GetDeviceCount does.
       deviceCount = myDevices.Count;

       string outSerial;
       // With exactly one device the port argument is ignored, that device's serial is returned
       // and comPort is set to its key. Otherwise the serial is looked up by port, and comPort is
       // left alone.
       if (myDevices.Count == 1)
       {
         comPort = myDevices.First().Key;
         if (myDevices.TryGetValue(comPort, out outSerial))
         {
           serial = outSerial;
         }
         else
         {
           // An empty string marks a port with no entry; the returned code comes from the list
           // call, not from this lookup.
           serial = "";
         }
       }
       else
       {
         /* Present CS-150 device list. */
         if (myDevices.TryGetValue(port, out outSerial))
         {
           serial = outSerial;
         }
         else
         {
           serial = "";
         }
       }
       return ret.errorCode;
     }

     /**
      * Get a connected device port number based on serial number.
      *
      * @serial:	Device serial number
      * @port:	Device port number
      */
     public int GetDevicePortBySerial(string serialNum, ref int port)
     {
       /* Present device list. */
       if (myDevices.Count > 0)
       {
         int val;
         // Uses the cached list without refreshing it. With no matching serial, FirstOrDefault
         // yields a default pair whose Key is 0, so an unknown serial gives port 0, the same as an
         // empty list.
         val = myDevices.FirstOrDefault(x => x.Value == serialNum).Key;
         port = val;
       }
       else
       {
         port = 0;
       }
       comPort = port;
       // Returns the port itself rather than an error code, and also makes it the stored comPort.
       return port;
     }

     public int GetDevicePort(ref int port)
     {
       // Returns the stored port and always reports 0; the other methods take their port as an
       // argument and do not read this field.
       port = comPort;

       return 0;
     }
     public int SetSyncMode(double frequency, int syncmode, int comport = 0)
     {
       LightColorMISDK dll = LightColorMISDK.GetInstance();
       ReturnMessage ret = new ReturnMessage();
       MeasurementFrequency freq = new MeasurementFrequency();
       // Only 0 selects INTERNAL; any other value selects Non_Synchronous. The frequency is sent
       // in both cases.
       if (syncmode == 0)  // fixed mode
       {
         freq.SyncMode = SyncMode.INTERNAL;
       }
       else
       {
         freq.SyncMode = SyncMode.Non_Synchronous;
       }
       freq.Frequency = frequency;
       ret = dll.SetSyncMode(freq, comport);

       return ret.errorCode;
     }

     public int GetSyncMode(ref double frequency, ref int syncmode, int comport = 0)
     {
       LightColorMISDK dll = LightColorMISDK.GetInstance();
       ReturnMessage ret = new ReturnMessage();
       MeasurementFrequency freq = new MeasurementFrequency();

       ret = dll.GetSyncMode(out freq, comport);
       frequency = freq.Frequency;
       // Reverses SetSyncMode's mapping, so SetSyncMode(60, 5) followed by GetSyncMode reports
       // syncmode 1.
       if (freq.SyncMode == SyncMode.INTERNAL)
       {
         syncmode = 0;  // fixed;
       }
       else
       {
         syncmode = 1; // non-synchriznous
       }

       return ret.errorCode;
     }

     public int DeleteSampleData(int dataNumber = -1, int comport = 0)
     {
       LightColorMISDK dll = LightColorMISDK.GetInstance();
       ReturnMessage ret = new ReturnMessage();

       // The default of -1 is passed through unchanged; its meaning is defined by the SDK.
       ret = dll.DeleteSampleData(dataNumber, comport);

       return ret.errorCode;
     }

     public int ReadSampleData(int sampleNumber, ref XYZValues myXYZ, int comport = 0)
     {
       LightColorMISDK dll = LightColorMISDK.GetInstance();
       ReturnMessage ret = new ReturnMessage();

      /* Read the measurement result. */
      XYZ XYZdata = new XYZ(0, 0, 0);
      // Reads a stored sample by number without starting a new measurement; myXYZ changes only on
      // success.
      ret = dll.ReadSampleData(sampleNumber, XYZdata, comport);
      if (ret.errorCode != ErrorDefine.KmSuccess)
      {
        Console.WriteLine("Error in ReadLatestData(): {0}", ret.errorCode);
        return ret.errorCode;
      }

      myXYZ.X = XYZdata.X;
      myXYZ.Y = XYZdata.Y;
      myXYZ.Z = XYZdata.Z;

       return ret.errorCode;
     }

     public int GetNumberOfSamples(ref int samples, int comport = 0)
     {
       LightColorMISDK dll = LightColorMISDK.GetInstance();
       ReturnMessage ret = new ReturnMessage();

       int num = 0;
       ret = dll.GetNumberOfSampleData(out num, comport);
       // The count is copied even when the call fails.
       samples = num;

       return ret.errorCode;
     }

     public int GetDataSaveMode(ref int mode, int comport = 0)
     {
       LightColorMISDK dll = LightColorMISDK.GetInstance();
       ReturnMessage ret = new ReturnMessage();

       DataSaveMode datatype = DataSaveMode.ManuSave;
       ret = dll.GetDataSaveMode(out datatype, comport);
       // The enum is returned as its underlying int; the initial ManuSave is replaced by the out
       // value.
       mode = (int)datatype;
        
       return ret.errorCode;
     }

     public int SetDataSaveMode(int mode, int comport = 0)
     {
       LightColorMISDK dll = LightColorMISDK.GetInstance();
       ReturnMessage ret = new ReturnMessage();

       DataSaveMode datatype = DataSaveMode.ManuSave;

       // C# allows any int in this cast, so values outside the enum reach the SDK unchecked.
       datatype = (DataSaveMode)mode;

       ret = dll.SetDataSaveMode(datatype, comport);

       return ret.errorCode;
     }

     public int SetCloseUpLens(int type, int comport = 0)
     {
       LightColorMISDK dll = LightColorMISDK.GetInstance();
       ReturnMessage ret = new ReturnMessage();

       CloseUpLensType lens = CloseUpLensType.LARGE;
       // As in SetDataSaveMode, the int is cast directly, so any value reaches the SDK; the LARGE
       // default is always overwritten.
       lens = (CloseUpLensType)type;

       ret = dll.SetCloseUpLens(lens, comport);

       return ret.errorCode;
     }

     public int GetCloseUpLens(ref int type, int comport = 0)
     {
       LightColorMISDK dll = LightColorMISDK.GetInstance();
       ReturnMessage ret = new ReturnMessage();

       CloseUpLensType lens = CloseUpLensType.LARGE;
       ret = dll.GetCloseUpLens(out lens, comport);
       // Returns the lens enum as its underlying int, even when the call fails.
       type = (int)lens;

       return ret.errorCode;
    }


    /***************************
        * private data            *
        ***************************/
     private int deviceCount;
     /// <summary>
     /// Set by InitializeMeter, by GetDeviceSerialNumber when one device is present and by
     /// GetDevicePortBySerial; read only by GetDevicePort.
     /// </summary>
     private int comPort;
     /// <summary>
     /// True after InitializeMeter gets past a successful connect, and false after DisconnectMeter.
     /// </summary>
     private bool bInitialized;

     /// <summary>
     /// Maps port to serial number. Starting non-null means lookups before any refresh see an empty
     /// list instead of failing.
     /// </summary>
     private Dictionary<int, string> myDevices = new Dictionary<int, string>();
    }

  }
