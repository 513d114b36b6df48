/*
 * An exception type that writes a debug log entry through the "Analysis" logger singleton whenever
 * one of its public constructors builds it, passing itself along with the message.
 */
using System;
using System.Runtime.Serialization;
using RCW_PCLogger;

namespace FlowException
{
    [Serializable()]
    [Borland.Delphi.TUnitName("FlowException")]
    public partial class TFlowException : System.Exception, ISerializable
    {
        internal void LogOnCreate()
        {
            // The logger is fetched again on each call, so the exception keeps no logger reference
            // of its own.
            PCLoggerFactory.TPCLoggerSingleton inst = PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
            inst.Log(LogLevel.LogDebug, "TFlowException.LogOnCreate: Created an exception of type FlowException.", this);
        }
        
        /// <summary>
        /// Used when deserializing, and it does not call LogOnCreate, so rebuilding a serialized
        /// exception adds no log entry.
        /// </summary>
        protected internal TFlowException(System.Runtime.Serialization.SerializationInfo Info, System.Runtime.Serialization.StreamingContext Context) : 
                base(Info, Context)
        {
        }
        
        public TFlowException() : 
                base()
        {
            this.LogOnCreate();
        }
        
        public TFlowException(string Message) : 
                base(Message)
        {
            this.LogOnCreate();
        }
        
        public TFlowException(string Message, System.Exception InnerException) : 
                base(Message, InnerException)
        {
            this.LogOnCreate();
        }
        
        /// <summary>
        /// Adds nothing to the base call, so only the standard Exception data is serialized.
        /// </summary>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo Info, System.Runtime.Serialization.StreamingContext Context)
        {
            base.GetObjectData(Info, Context);
        }
        
        static TFlowException()
        {
            // Forces the static constructor of FlowException.Units.FlowException to run before
            // this type is first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FlowException.Units.FlowException).TypeHandle);
        }
    }
}
