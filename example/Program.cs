// Does the host's part for UserModuleClass_TV: starts it, then applies each "SIGNAL VALUE" line of
// standard input to the input of that name, printing what TV_TX$ sends and TV_VOL.
using System;
using Crestron.Logos.SplusObjects;
using UserModule_TV;

UserModuleClass_TV module = new UserModuleClass_TV("TV", "1", CrestronStringEncoding.eEncodingASCII);
module.LogosSplusInitialize();
module.m_StringOutputList[1].Sent += text => Console.WriteLine("TV_TX$ " + text.Replace("\r", "\\r"));
module.FunctionMain(null);
Console.WriteLine("TV_VOL " + module.m_AnalogOutputList[0].Value);
string[] digitals = { "VOL_UP", "VOL_DWN", "VOL_MUTE", "OK" };
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] parts = line.Split(' ');
    if (parts[0] == "P_NUMBER")
    {
        module.m_AnalogInputList[0].Set(ushort.Parse(parts[1]));
    }
    else
    {
        module.m_DigitalInputList[(uint)Array.IndexOf(digitals, parts[0])].Set(parts[1] == "1");
    }
    Console.WriteLine("TV_VOL " + module.m_AnalogOutputList[0].Value);
}
