/*
 * Prints a numbered menu of sample names, reads one integer from the console, runs the matching
 * sample's Execute method, and then waits for a key before exiting. The list only supplies the
 * text shown; the switch does the dispatch. When samples are added or reordered, each name's index
 * in programList and its case number must stay in step.
 */
using System;
using System.Linq;
using System.Collections.Generic;
namespace SampleProgram
{
    class StartConsole
    {
        static void Main(string[] args)
        {
            List<string> programList = new List<string>();
            programList.Add("OneShotMeasurementSample.cs");
            programList.Add("ReadSampleDataSample.cs");
            programList.Add("BackLightSettingSample.cs");
            programList.Add("MeasurementTimeSampleSetting.cs");
            programList.Add("SinglePointCalibrationSample.cs");
            programList.Add("RGBCalibrationSample.cs");
            Console.WriteLine("Please select a sample program from below.");
            for (int i = 0; i < programList.Count(); i++)
            {
                Console.WriteLine("  {0}: {1}", i, programList[i]);
            }
            // The value -1 never reaches the switch, because a failed parse returns first.
            int selectedPgNumber = -1;
            Console.Write("> ");
            try
            {
                selectedPgNumber = Int32.Parse(Console.ReadLine());
            }
            catch (System.FormatException)
            {
                // Non-numeric input ends the program here, skipping the FINISH message and the
                // final key wait.
                Console.WriteLine("Please input any integer");
                return;
            }
            switch (selectedPgNumber)
            {
                case 0:
                    Console.WriteLine("{0} is selected", programList[0]);
                    OneShotMeasurementSample.Execute();
                    break;
                case 1:
                    Console.WriteLine("{0} is selected", programList[1]);
                    ReadSampleDataSample.Execute();
                    break;
                case 2:
                    Console.WriteLine("{0} is selected", programList[2]);
                    BackLightSettingSample.Execute();
                    break;
                case 3:
                    Console.WriteLine("{0} is selected", programList[3]);
                    MeasurementTimeSample.Execute();
                    break;
                case 4:
                    Console.WriteLine("{0} is selected", programList[4]);
                    SinglePointCalibrationSample.Execute();
                    break;
                case 5:
                    Console.WriteLine("{0} is selected", programList[5]);
                    RGBCalibrationSample.Execute();
                    break;
                // Any other integer, such as 6 or -1, prints the valid range computed from the
                // list size, here 0~5, and the program still goes on to FINISH.
                default:
                    Console.WriteLine("Please input 0~{0}", programList.Count() - 1);
                    break;
            }
            Console.WriteLine("FINISH");
            Console.WriteLine("Press any key to exit...");
            Console.ReadKey();
        }
    }
}
