// Stand-in for the SIMPL+ runtime that a control processor hosts the module in: only the members
// tv.cs calls, and the few plain ones a host needs to drive its inputs and read its outputs.
namespace Crestron.Logos.SplusObjects
{
    using System;
    using System.Collections.Generic;

    public enum CrestronStringEncoding
    {
        eEncodingASCII
    }

    public abstract class SplusObject
    {
        public readonly Dictionary<uint, DigitalInput> m_DigitalInputList = new Dictionary<uint, DigitalInput>();
        public readonly Dictionary<uint, AnalogInput> m_AnalogInputList = new Dictionary<uint, AnalogInput>();
        public readonly Dictionary<uint, AnalogOutput> m_AnalogOutputList = new Dictionary<uint, AnalogOutput>();
        public readonly Dictionary<uint, StringOutput> m_StringOutputList = new Dictionary<uint, StringOutput>();
        protected SplusStructureBase NVRAM;

        public SplusObject(string InstanceName, string ReferenceID, CrestronStringEncoding nEncodingType)
        {
        }

        public abstract void LogosSplusInitialize();

        public virtual object FunctionMain(object __obj__)
        {
            return __obj__;
        }

        protected SplusExecutionContext SplusThreadStartCode(SignalEventArgs args)
        {
            return new SplusExecutionContext();
        }

        protected SplusExecutionContext SplusFunctionMainStartCode()
        {
            return new SplusExecutionContext();
        }

        protected void ObjectCatchHandler(Exception e)
        {
            Console.Error.WriteLine(e);
        }

        protected void ObjectFinallyHandler()
        {
        }

        protected void ObjectFinallyHandler(SignalEventArgs args)
        {
        }

        protected void MakeString(CrestronString target, string format, params object[] args)
        {
            target.UpdateValue(string.Format(format, args));
        }
    }

    public class SplusExecutionContext
    {
        public int SourceCodeLine;
    }

    public class SignalEventArgs
    {
    }

    public class InputChangeHandlerWrapper
    {
        private readonly Func<object, object> handler;

        public InputChangeHandlerWrapper(Func<object, object> handler, bool option)
        {
            this.handler = handler;
        }

        internal static void RunAll(List<InputChangeHandlerWrapper> handlers)
        {
            foreach (InputChangeHandlerWrapper wrapper in handlers)
            {
                wrapper.handler(new SignalEventArgs());
            }
        }
    }

    public class DigitalInput
    {
        public readonly List<InputChangeHandlerWrapper> OnDigitalPush = new List<InputChangeHandlerWrapper>();
        public readonly List<InputChangeHandlerWrapper> OnDigitalRelease = new List<InputChangeHandlerWrapper>();
        private bool high;

        public DigitalInput(uint index, SplusObject owner)
        {
        }

        /// <summary>
        /// The host drives the input: push handlers run when it goes high, release handlers when it goes low.
        /// </summary>
        public void Set(bool value)
        {
            if (value != high)
            {
                high = value;
                InputChangeHandlerWrapper.RunAll(value ? OnDigitalPush : OnDigitalRelease);
            }
        }
    }

    public class AnalogInput
    {
        public readonly List<InputChangeHandlerWrapper> OnAnalogChange = new List<InputChangeHandlerWrapper>();

        public AnalogInput(uint index, SplusObject owner)
        {
        }

        public ushort UshortValue { get; private set; }

        /// <summary>
        /// The host drives the input: the change handlers run with the new value in UshortValue.
        /// </summary>
        public void Set(ushort value)
        {
            UshortValue = value;
            InputChangeHandlerWrapper.RunAll(OnAnalogChange);
        }
    }

    public class AnalogOutput
    {
        public AnalogOutput(uint index, SplusObject owner)
        {
        }

        public ushort Value { get; set; }
    }

    public class StringOutput
    {
        public StringOutput(uint index, SplusObject owner)
        {
        }

        /// <summary>
        /// Hands the host every string the module sends.
        /// </summary>
        public event Action<string> Sent;

        public void UpdateValue(string value)
        {
            Sent?.Invoke(value);
        }
    }

    public class CrestronString
    {
        private readonly int length;
        private string text = "";

        public CrestronString(CrestronStringEncoding encoding, int length, SplusObject owner)
        {
            this.length = length;
        }

        public void UpdateValue(string value)
        {
            text = value.Length > length ? value.Substring(0, length) : value;
        }

        public override string ToString()
        {
            return text;
        }
    }

    public class SplusStructureBase
    {
        public SplusStructureBase(SplusObject owner)
        {
        }

        public void PopulateCustomAttributeList(bool value)
        {
        }
    }

    public class SplusStructAttribute : Attribute
    {
        public SplusStructAttribute(int value, bool first, bool second)
        {
        }
    }
}
