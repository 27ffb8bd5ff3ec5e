/*
 * Keeps a TV volume in one stored level, starting at 40 and moved in steps of 5 within 0 to 60 by
 * the up and down handlers. Each change goes out on TV_TX$ as a 'VOLM' command with a two-digit
 * level, and TV_VOL shows the same level scaled to the analog range. The mute input sends level 00
 * while held and resends the stored level on release, without changing LEVEL. Pressing OK reads
 * P_NUMBER and sends it as a 'DCCH' command padded to three digits. LogosSplusInitialize builds
 * the signals and the two text buffers and attaches every handler, and the volume handlers share
 * LEVEL and the VALUE buffer.
 */
namespace UserModule_TV
{
    using Crestron.Logos.SplusObjects;
    using System;
    
    /// <summary>
    /// Tracks the TV volume in LEVEL (0 to 60, steps of 5) and turns panel presses into serial text
    /// commands on TV_TX$, echoing the level as a scaled analog value on TV_VOL.
    /// </summary>
    public class UserModuleClass_TV : SplusObject
    {
        /// <summary>
        /// These numbers are the keys LogosSplusInitialize uses to add each signal to its list; the
        /// digital inputs take 0 to 3, and the two outputs use 0 and 1 even though they go into
        /// separate lists.
        /// </summary>
        private const uint VOL_UP__DigitalInput__ = 0U;
        private const uint VOL_DWN__DigitalInput__ = 1U;
        private const uint VOL_MUTE__DigitalInput__ = 2U;
        private const uint OK__DigitalInput__ = 3U;
        private const uint P_NUMBER__AnalogSerialInput__ = 0U;
        private const uint TV_VOL__AnalogSerialOutput__ = 0U;
        private const uint TV_TX__DOLLAR____AnalogSerialOutput__ = 1U;
        private Crestron.Logos.SplusObjects.DigitalInput VOL_UP;
        private Crestron.Logos.SplusObjects.DigitalInput VOL_DWN;
        private Crestron.Logos.SplusObjects.DigitalInput VOL_MUTE;
        private Crestron.Logos.SplusObjects.DigitalInput OK;
        private Crestron.Logos.SplusObjects.AnalogInput P_NUMBER;
        private Crestron.Logos.SplusObjects.AnalogOutput TV_VOL;
        private Crestron.Logos.SplusObjects.StringOutput TV_TX__DOLLAR__;
        /// <summary>
        /// LEVEL stays a multiple of 5 between 0 and 60 because it starts at 40 and only the up and
        /// down handlers change it; mute leaves it untouched so release can restore it.
        /// </summary>
        private ushort LEVEL = 0;
        /// <summary>
        /// P holds the channel number read by the last OK press.
        /// </summary>
        private ushort P = 0;
        /// <summary>
        /// VALUE and PN are fixed-capacity ASCII buffers of two and three characters, sized for the
        /// zero-padded volume and channel digits.
        /// </summary>
        private CrestronString VALUE;
        private CrestronString PN;
        private SplusNVRAM _SplusNVRAM;
        /// <summary>
        /// Raises LEVEL by 5 up to a ceiling of 60: 40 goes to 45, while 55 and 60 both land on 60,
        /// so further presses at the top resend 'VOLM60' without climbing.
        /// </summary>
        object VOL_UP_OnPush_0(Object __EventInfo__)
        { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            // Every handler uses this frame: exceptions go to ObjectCatchHandler, and
            // ObjectFinallyHandler runs with the same event arguments whether or not the body
            // threw.
            try
            {
                Crestron.Logos.SplusObjects.SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                
                __context__.SourceCodeLine = 167;
                if ( LEVEL < 55 ) 
                    { 
                    __context__.SourceCodeLine = 169;
                    LEVEL = (ushort) ( (LEVEL + 5) ) ; 
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 173;
                    LEVEL = 60 ; 
                    } 
                
                __context__.SourceCodeLine = 175;
                // The d2 format pads to two digits, so level 5 becomes '05' and the command reads
                // 'VOLM05' followed by two spaces and a carriage return; 60 is the widest value
                // and still fits VALUE.
                MakeString ( VALUE , "{0:d2}", LEVEL ) ; 
                __context__.SourceCodeLine = 176;
                TV_TX__DOLLAR__  .UpdateValue ( "VOLM" + VALUE + "  " + "\r"  ) ; 
                __context__.SourceCodeLine = 177;
                // 1092 scales the 0..60 volume to the 0..65535 analog range: 60 * 1092 = 65520,
                // the top step, and 40 * 1092 = 43680 at start. Changing the 60 ceiling needs a
                // new factor, or LEVEL * 1092 overflows the ushort cast.
                TV_VOL  .Value = (ushort) ( (LEVEL * 1092) ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this;
            
        }
        
    /// <summary>
    /// Lowers LEVEL by 5, then sends and displays it exactly as VOL_UP does; from 40 one press
    /// gives 35, sent as 'VOLM35' with TV_VOL at 38220.
    /// </summary>
    object VOL_DWN_OnPush_1(Object __EventInfo__)
    { 
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            Crestron.Logos.SplusObjects.SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 181;
            // Testing LEVEL > 5 before subtracting keeps the ushort from wrapping below zero; at 5 or
            // less the level goes straight to 0, so 3 becomes 0.
            if ( LEVEL > 5 ) 
                { 
                __context__.SourceCodeLine = 183;
                LEVEL = (ushort) ( (LEVEL - 5) ) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 187;
                LEVEL = 0; 
                } 
            
            __context__.SourceCodeLine = 189;
            MakeString ( VALUE , "{0:d2}", LEVEL ) ; 
            __context__.SourceCodeLine = 190;
            TV_TX__DOLLAR__  .UpdateValue ( "VOLM" + VALUE + "  " + "\r"  ) ; 
            __context__.SourceCodeLine = 191;
            TV_VOL  .Value = (ushort) ( (LEVEL * 1092) ) ; 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(__SignalEventArg__); }
        return this;
        
    }
    
/// <summary>
/// Sends a zero volume and drops TV_VOL to 0 for as long as the input is held, but leaves LEVEL
/// alone, which lets the release handler put the previous level back.
/// </summary>
object VOL_MUTE_OnPush_2(Object __EventInfo__)
{ 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        Crestron.Logos.SplusObjects.SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        
        __context__.SourceCodeLine = 197;
        VALUE  .UpdateValue ( "00"  ) ; 
        __context__.SourceCodeLine = 198;
        // The literal has the same shape the other handlers build for level 0: two digits, two
        // spaces and a carriage return.
        TV_TX__DOLLAR__  .UpdateValue ( "VOLM00  \r"  ) ; 
        __context__.SourceCodeLine = 199;
        TV_VOL  .Value = 0 ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__SignalEventArg__); }
    return this;
    
}

/// <summary>
/// Resends the stored LEVEL and rescales TV_VOL, ending the mute; if up or down was pressed while
/// mute was held, LEVEL already holds the new value, so 40 muted plus one up press releases to
/// 'VOLM45'.
/// </summary>
object VOL_MUTE_OnRelease_3(Object __EventInfo__)
{ 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        Crestron.Logos.SplusObjects.SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        
        __context__.SourceCodeLine = 205;
        MakeString ( VALUE , "{0:d2}", LEVEL ) ; 
        __context__.SourceCodeLine = 206;
        TV_TX__DOLLAR__  .UpdateValue ( "VOLM" + VALUE + "  " + "\r"  ) ; 
        __context__.SourceCodeLine = 207;
        TV_VOL  .Value = (ushort) ( (LEVEL * 1092) ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__SignalEventArg__); }
    return this;
    
}

object P_NUMBER_OnChange_4(Object __EventInfo__)
{ 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        Crestron.Logos.SplusObjects.SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__SignalEventArg__); }
    return this;
    
}

/// <summary>
/// Channel selection happens only here: P_NUMBER is sampled at the moment OK is pressed, so
/// changing P_NUMBER by itself sends nothing.
/// </summary>
object OK_OnPush_5(Object __EventInfo__)
{ 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        Crestron.Logos.SplusObjects.SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        
        __context__.SourceCodeLine = 220;
        P = P_NUMBER  .UshortValue ; 
        __context__.SourceCodeLine = 221;
        // The d3 format pads to three digits, so 7 becomes '007' and the command is 'DCCH007' with
        // one space and a carriage return.
        MakeString ( PN , "{0:d3}", P ) ; 
        __context__.SourceCodeLine = 222;
        TV_TX__DOLLAR__  .UpdateValue ( "DCCH" + PN + " " + "\r"  ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(__SignalEventArg__); }
    return this;
    
}

/// <summary>
/// Sets the start level to 40 and shows it on TV_VOL but sends nothing on TV_TX$, so the TV
/// receives a volume only after the first up, down or mute action.
/// </summary>
public override object FunctionMain (  object __obj__ ) 
    { 
    try
    {
        Crestron.Logos.SplusObjects.SplusExecutionContext __context__ = SplusFunctionMainStartCode();
        
        __context__.SourceCodeLine = 268;
        LEVEL = 40 ; 
        __context__.SourceCodeLine = 269;
        TV_VOL  .Value = (ushort) ( (LEVEL * 1092) ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(); }
    return __obj__;
}

    /// <summary>
    /// Creates the two text buffers and every signal, registers each signal under its index
    /// constant, and only then attaches the handlers, so each handler refers to objects that
    /// already exist; mute gets both a push and a release handler.
    /// </summary>
    public override void LogosSplusInitialize()
    {
        // The NVRAM structure declares no members, so nothing here is kept across restarts.
        _SplusNVRAM = new SplusNVRAM( this ); 
        VALUE  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 2, this );
        PN  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 3, this );
        
        
        VOL_UP = new Crestron.Logos.SplusObjects.DigitalInput( VOL_UP__DigitalInput__, this );
        m_DigitalInputList.Add( VOL_UP__DigitalInput__, VOL_UP );
        
        VOL_DWN = new Crestron.Logos.SplusObjects.DigitalInput( VOL_DWN__DigitalInput__, this );
        m_DigitalInputList.Add( VOL_DWN__DigitalInput__, VOL_DWN );
        
        VOL_MUTE = new Crestron.Logos.SplusObjects.DigitalInput( VOL_MUTE__DigitalInput__, this );
        m_DigitalInputList.Add( VOL_MUTE__DigitalInput__, VOL_MUTE );
        
        OK = new Crestron.Logos.SplusObjects.DigitalInput( OK__DigitalInput__, this );
        m_DigitalInputList.Add( OK__DigitalInput__, OK );
        
        P_NUMBER = new Crestron.Logos.SplusObjects.AnalogInput( P_NUMBER__AnalogSerialInput__, this );
        m_AnalogInputList.Add( P_NUMBER__AnalogSerialInput__, P_NUMBER );
        
        TV_VOL = new Crestron.Logos.SplusObjects.AnalogOutput( TV_VOL__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( TV_VOL__AnalogSerialOutput__, TV_VOL );
        
        TV_TX__DOLLAR__ = new Crestron.Logos.SplusObjects.StringOutput( TV_TX__DOLLAR____AnalogSerialOutput__, this );
        m_StringOutputList.Add( TV_TX__DOLLAR____AnalogSerialOutput__, TV_TX__DOLLAR__ );
        
        
        VOL_UP.OnDigitalPush.Add( new InputChangeHandlerWrapper( VOL_UP_OnPush_0, false ) );
        VOL_DWN.OnDigitalPush.Add( new InputChangeHandlerWrapper( VOL_DWN_OnPush_1, false ) );
        VOL_MUTE.OnDigitalPush.Add( new InputChangeHandlerWrapper( VOL_MUTE_OnPush_2, false ) );
        VOL_MUTE.OnDigitalRelease.Add( new InputChangeHandlerWrapper( VOL_MUTE_OnRelease_3, false ) );
        P_NUMBER.OnAnalogChange.Add( new InputChangeHandlerWrapper( P_NUMBER_OnChange_4, false ) );
        OK.OnDigitalPush.Add( new InputChangeHandlerWrapper( OK_OnPush_5, false ) );
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        // Hands the structure to the base class through its NVRAM property.
        NVRAM = _SplusNVRAM;
        
    }
    
    /// <summary>
    /// Passes the instance name, reference id and string encoding straight to the base class; all
    /// setup happens in LogosSplusInitialize.
    /// </summary>
    public UserModuleClass_TV ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
    
    [SplusStructAttribute(-1, true, false)]
    public class SplusNVRAM : SplusStructureBase
    {
    
        public SplusNVRAM( SplusObject __caller__ ) : base ( __caller__ ) {}
        
    }
    
}

}
