/*
 * Reads every stored sample record from the instrument. It asks for the record count and stops
 * with a message when the count is zero. Otherwise it reads records 1 through that count as XYZ
 * values and prints each one.
 */
using System;
using Dradevio;
namespace SampleProgram
{
    class ReadSampleDataSample
    {
        public static void Execute()
        {
            LightColorMISDK lightcolor = LightColorMISDK.GetInstance();
            ReturnMessage res = lightcolor.Connect(0);
            if (res.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error in Connect(): {0}", res.errorCode);
                return;
            }
            int num;
            res = lightcolor.GetNumberOfSampleData(out num, 0);
            if (res.errorCode != ErrorDefine.KmSuccess)
            {
                Console.WriteLine("Error in GetNumberOfSampleData(): {0}", res.errorCode);
                return;
            }
            if (num == 0)
            {
                Console.WriteLine("No sample data");
                return;
            }
            // One XYZ object is reused, so each ReadSampleData call overwrites the previous
            // record's values after they have been printed.
            XYZ readData = new XYZ();
            // Record numbers are 1-based and the range is inclusive, so a count of 3 reads records
            // 1, 2 and 3.
            for (int i = 1; i <= num; i++)
            {
                res = lightcolor.ReadSampleData(i, readData, 0);
                if (res.errorCode != ErrorDefine.KmSuccess)
                {
                    Console.WriteLine("Error in ReadSampleData(): {0}", res.errorCode);
                    return;
                }
                Console.WriteLine("Result : DataNumber{0}", i);
                Console.WriteLine("X:{0}", readData.X);
                Console.WriteLine("Y:{0}", readData.Y);
                Console.WriteLine("Z:{0}", readData.Z);
            }
            res = lightcolor.DisConnect(0);
        }
    }
}
