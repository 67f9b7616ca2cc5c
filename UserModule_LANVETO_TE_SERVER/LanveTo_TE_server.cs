/*
 * Runs a TCP server that lets a remote client show a control page and exchange button presses and
 * feedback with the control program. Startup listens on every interface at the configured port and
 * clears the tag table. Each connection raises the connected output, and each disconnection lowers
 * it and clears the table. Incoming data is split on "!" into messages: pings are answered and arm
 * a reconnect timer, style and size messages build the page, and other messages become pushes and
 * releases on the button outputs. Feedback inputs and the outgoing serial input both go out
 * through one send routine that appends "#" and sends only while a client is connected. Tag
 * changes are reported by comparing the current table with the last reported one.
 */
using System;
using Crestron;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using Crestron.SimplSharp;

namespace UserModule_LANVETO_TE_SERVER
{
    /// <summary>
    /// S+ module object. The platform calls LogosSplusInitialize to create the signals, the server
    /// and the handlers, then calls FunctionMain once to start listening. After that, all work
    /// happens in the signal and socket handlers registered during initialization.
    /// </summary>
    public class UserModuleClass_LANVETO_TE_SERVER : Crestron.Logos.SplusObjects.SplusObject
    {
        /// <summary>
        /// Static, so every instance of this module class in the program shares one lock object.
        /// </summary>
        private static Crestron.SimplSharp.CCriticalSection g_criticalSection = new Crestron.SimplSharp.CCriticalSection();
        
        
        /// <summary>
        /// Persistent state of the module. The attribute's first argument gives each field's
        /// position, from 0 to 6. The arrays and the string are created in LogosSplusInitialize,
        /// not here, so they stay null until it runs.
        /// </summary>
        [Crestron.Logos.SplusObjects.SplusStructAttribute(-1, true, false)]
        public class SplusNVRAM : Crestron.Logos.SplusObjects.SplusStructureBase
        {
            
            [Crestron.Logos.SplusObjects.SplusStructAttribute(0, false, true)]
            public ushort NMENU = 0;
            
            /// <summary>
            /// Created with 4 elements in LogosSplusInitialize.
            /// </summary>
            [Crestron.Logos.SplusObjects.SplusStructAttribute(1, false, true)]
            public ushort[] STSLIGHTS;
            
            /// <summary>
            /// Page colour style: 1 after a Light style message, 2 after a Dark one, and 0 until
            /// either arrives. FNSHOWWIDGETPAGE reads it at the moment the page is built.
            /// </summary>
            [Crestron.Logos.SplusObjects.SplusStructAttribute(2, false, true)]
            public ushort STSWIDGETINTERFACESTYLE = 0;
            
            /// <summary>
            /// Current on/off state of each feedback tag, indexed 1 to 100. The array has 101
            /// slots, and the loops in this module never write slot 0.
            /// </summary>
            [Crestron.Logos.SplusObjects.SplusStructAttribute(3, false, true)]
            public ushort[] NTAGSTATUS;
            
            /// <summary>
            /// The value of each tag as last reported to the client. FNUPDATEFEEDBACK compares it
            /// with NTAGSTATUS so that only changed tags are sent. Because it starts as all zeros,
            /// tags that are 0 are not reported until they have been 1.
            /// </summary>
            [Crestron.Logos.SplusObjects.SplusStructAttribute(4, false, true)]
            public ushort[] NTAGSTATUSOLD;
            
            /// <summary>
            /// Shared scratch string. Every feedback and page message is formatted into it just
            /// before being passed to FNSENDTOAPPLEDEVICE, so its content only means something
            /// between a MakeString and the send that follows.
            /// </summary>
            [Crestron.Logos.SplusObjects.SplusStructAttribute(5, false, true)]
            public Crestron.Logos.SplusObjects.CrestronString COUT;
            
            [Crestron.Logos.SplusObjects.SplusStructAttribute(6, false, true)]
            public ushort NSYSTEMPOWER = 0;
            
            public SplusNVRAM(Crestron.Logos.SplusObjects.SplusObject __caller__) : 
                    base(__caller__)
            {
            }
        }
        
#pragma warning disable 1591
        
        /// <summary>
        /// Wraps the platform event so that Reset, Set and Wait return 1 for true and 0 for false,
        /// the integer truth form S+ code works with.
        /// </summary>
        public class __CEvent__ : Crestron.SimplSharp.CEvent
        {
            public __CEvent__() : 
                    base()
            {
            }
            public new void Close()
            {
                base.Close();
            }
            public new int Reset()
            {
                if (base.Reset() == false)
                    return 0;
                else
                    return 1;
            }
            public new int Set()
            {
                if (base.Set() == false)
                    return 0;
                else
                    return 1;
            }
            /// <summary>
            /// Returns 1 when the event was signalled before the wait ended and 0 otherwise.
            /// </summary>
            public new int Wait(int timeOutInMs)
            {
                if (base.Wait(timeOutInMs) == false)
                    return 0;
                else
                    return 1;
            }
        }
        
        /// <summary>
        /// Same integer-result wrapping as __CEvent__, applied to a mutex.
        /// </summary>
        public class __CMutex__ : Crestron.SimplSharp.CMutex
        {
            public __CMutex__() : 
                    base()
            {
            }
            public new void Close()
            {
                base.Close();
            }
            public new void ReleaseMutex()
            {
                base.ReleaseMutex();
            }
            /// <summary>
            /// Returns 1 when the mutex was obtained and 0 when the base call reports failure.
            /// </summary>
            public new int WaitForMutex()
            {
                if (base.WaitForMutex() == false)
                    return 0;
                else
                    return 1;
            }
        }
        
#pragma warning restore 1591

        /// <summary>
        /// Keys under which the parameter and each signal are registered in the module's lists.
        /// Each kind of signal counts separately from 0, and an array takes consecutive keys from
        /// its base. For example, LVLANALOG occupies analog-serial input keys 1 to 16, right after
        /// TOAPPLEDEVICE at key 0.
        /// </summary>
        private const uint NLANVETOPORT__Parameter__ = 10;
        private const uint TOAPPLEDEVICE__AnalogSerialInput__ = 0;
        private const uint BTNAPPLEDEVICEFB__DigitalInput__ = 0;
        private const uint LVLANALOG__AnalogSerialInput__ = 1;
        /// <summary>
        /// Digital outputs: STSAPPLEDEVICE uses key 0 and BTNAPPLEDEVICE starts at key 1, so button
        /// n is registered under key n.
        /// </summary>
        private const uint STSAPPLEDEVICE__DigitalOutput__ = 0;
        /// <summary>
        /// Analog outputs: the four single outputs use keys 0 to 3, and the three
        /// NACTUALDIMMERLEVEL elements use keys 4 to 6.
        /// </summary>
        private const uint NLIGHTSLEVEL_1__AnalogSerialOutput__ = 0;
        private const uint NLIGHTSLEVEL_2__AnalogSerialOutput__ = 1;
        private const uint NLIGHTSLEVEL_3__AnalogSerialOutput__ = 2;
        private const uint NMAINLEVEL__AnalogSerialOutput__ = 3;
        private const uint BTNAPPLEDEVICE__DigitalOutput__ = 1;
        private const uint NACTUALDIMMERLEVEL__AnalogSerialOutput__ = 4;
        /// <summary>
        /// Port number the server listens on, read both at startup and when the ping timer restarts
        /// the listener.
        /// </summary>
        private UShortParameter NLANVETOPORT;
        /// <summary>
        /// Serial input whose text is forwarded to the client in "#"-terminated pieces by
        /// TOAPPLEDEVICE_OnChange_2.
        /// </summary>
        private Crestron.Logos.SplusObjects.BufferInput TOAPPLEDEVICE;
        /// <summary>
        /// 100 feedback inputs, indexed from 1. A change on input n updates tag n and is reported
        /// to the client.
        /// </summary>
        private Crestron.Logos.SplusObjects.InOutArray<Crestron.Logos.SplusObjects.DigitalInput> BTNAPPLEDEVICEFB;
        private Crestron.Logos.SplusObjects.InOutArray<Crestron.Logos.SplusObjects.AnalogInput> LVLANALOG;
        /// <summary>
        /// High while a client is connected. FNSENDTOAPPLEDEVICE drops outgoing messages while it
        /// is low.
        /// </summary>
        private Crestron.Logos.SplusObjects.DigitalOutput STSAPPLEDEVICE;
        private Crestron.Logos.SplusObjects.AnalogOutput NLIGHTSLEVEL_1;
        private Crestron.Logos.SplusObjects.AnalogOutput NLIGHTSLEVEL_2;
        private Crestron.Logos.SplusObjects.AnalogOutput NLIGHTSLEVEL_3;
        private Crestron.Logos.SplusObjects.AnalogOutput NMAINLEVEL;
        /// <summary>
        /// 100 outputs, indexed from 1, driven high by push messages and low by release messages
        /// from the client.
        /// </summary>
        private Crestron.Logos.SplusObjects.InOutArray<Crestron.Logos.SplusObjects.DigitalOutput> BTNAPPLEDEVICE;
        private Crestron.Logos.SplusObjects.InOutArray<Crestron.Logos.SplusObjects.AnalogOutput> NACTUALDIMMERLEVEL;
        /// <summary>
        /// TCP server created in LogosSplusInitialize. The receive handler consumes its SocketRxBuf
        /// one message at a time.
        /// </summary>
        private Crestron.Logos.SplusObjects.SplusTcpServer IPSERVER;
        /// <summary>
        /// Bound to PINGWAIT1_CallbackFn during initialization and used each time the ping timeout
        /// is armed.
        /// </summary>
        private WaitFunction PINGWAIT1_Callback;
        SplusNVRAM _SplusNVRAM = null;
        
        /// <summary>
        /// Runs once after initialization. It waits for initialization to finish, starts listening,
        /// then zeroes the tag table. The method returns __obj__ unchanged, and any exception goes
        /// to the base class handler.
        /// </summary>
        public override object FunctionMain (  object __obj__ ) 
            { 
            ushort I = 0;
        
        
            try
            {
                SplusExecutionContext __context__ = SplusFunctionMainStartCode();
                
                __context__.SourceCodeLine = 416;
                // Blocks until the program reports initialization complete. This keeps it ahead of
                // the listen call, which reads the port parameter.
                WaitForInitializationComplete ( ) ; 
                __context__.SourceCodeLine = 417;
                Functions.SocketServerStartListen ( IPSERVER, "0.0.0.0" , (ushort)( NLANVETOPORT.Value) ) ; 
                __context__.SourceCodeLine = 418;
                ushort __FN_FORSTART_VAL__1 = (ushort) (1);
                ushort __FN_FOREND_VAL__1 = (ushort)(100);
                int __FN_FORSTEP_VAL__1 = (int)((1  ) ); 
                // Generated for-loop whose condition checks the range in the step's direction.
                // With a step of 1 it runs I = 1 to 100 inclusive and leaves slot 0 untouched.
                for ( I  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (I  >= __FN_FORSTART_VAL__1) && (I  <= __FN_FOREND_VAL__1) ) : ( (I  <= __FN_FORSTART_VAL__1) && (I  >= __FN_FOREND_VAL__1) ) ; I  += (ushort)__FN_FORSTEP_VAL__1) 
                    { 
                    __context__.SourceCodeLine = 419;
                    // Only the current table is cleared here. NTAGSTATUSOLD keeps whatever it
                    // holds, which is all zeros on a fresh start.
                    _SplusNVRAM.NTAGSTATUS [ (int)( I ) ] = (ushort) ( 0 ) ; 
                    __context__.SourceCodeLine = 418;
                    } 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(); }
            return __obj__;
            }
            
        
    private void FNSENDTOAPPLEDEVICE ( SplusExecutionContext __context__, Crestron.Logos.SplusObjects.CrestronString CTX ) 
        { 
        Crestron.Logos.SplusObjects.CrestronString STXTOAPPLEDEVICE;
        // Holds up to 1024 characters, the message plus its appended "#".
        STXTOAPPLEDEVICE  = new Crestron.Logos.SplusObjects.CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 1024, this );
        
        
        __context__.SourceCodeLine = 141;
        STXTOAPPLEDEVICE  .UpdateValue ( CTX + "#"  ) ; 
        __context__.SourceCodeLine = 143;
        if ( Functions.TestForTrue  ( ( 0)  ) ) 
            {
            __context__.SourceCodeLine = 144;
            Trace( "LanveTo TE server: sending to device = {0}\r\n", STXTOAPPLEDEVICE ) ; 
            }
        
        __context__.SourceCodeLine = 146;
        // The connect handler sets this flag and the disconnect handler clears it.
        if ( Functions.TestForTrue  ( ( STSAPPLEDEVICE  .Value)  ) ) 
            {
            __context__.SourceCodeLine = 147;
            Functions.SocketSend ( IPSERVER , STXTOAPPLEDEVICE ) ; 
            }
        
        
        }
        
    private void FNUPDATEFEEDBACK (  SplusExecutionContext __context__ ) 
        { 
        ushort I = 0;
        
        
        __context__.SourceCodeLine = 153;
        ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 );
        ushort __FN_FOREND_VAL__1 = (ushort)( 100 );
        int __FN_FORSTEP_VAL__1 = (int)( 1 ); 
        for ( I  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (I  >= __FN_FORSTART_VAL__1) && (I  <= __FN_FOREND_VAL__1) ) : ( (I  <= __FN_FORSTART_VAL__1) && (I  >= __FN_FOREND_VAL__1) ) ; I  += (ushort)__FN_FORSTEP_VAL__1) 
            { 
            __context__.SourceCodeLine = 155;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( _SplusNVRAM.NTAGSTATUSOLD [ I ] != _SplusNVRAM.NTAGSTATUS[ I ] ))  ) ) 
                { 
                __context__.SourceCodeLine = 157;
                // The tag is marked as reported before sending, so it counts as reported even when
                // FNSENDTOAPPLEDEVICE drops the message because no client is connected.
                _SplusNVRAM.NTAGSTATUSOLD [ (int)( I ) ] = (ushort) ( _SplusNVRAM.NTAGSTATUS[ I ] ) ; 
                __context__.SourceCodeLine = 158;
                if ( Functions.TestForTrue  ( ( _SplusNVRAM.NTAGSTATUS[ I ] )  ) ) 
                    { 
                    __context__.SourceCodeLine = 160;
                    Trace ( "tagstate {0:d} = 1", (int)I) ; 
                    __context__.SourceCodeLine = 161;
                    // The index is cast to short and formatted with {0:d}, so the tag appears as a
                    // plain decimal number in the message.
                    MakeString ( _SplusNVRAM . COUT , "@tFeedback|{0:d}|1", (short)I) ; 
                    __context__.SourceCodeLine = 161;
                    FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 165;
                    MakeString ( _SplusNVRAM . COUT , "@tFeedback|{0:d}|0", (short)I) ; 
                    __context__.SourceCodeLine = 165;
                    FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    } 
                
                } 
            
            __context__.SourceCodeLine = 153;
            } 
        
        
        }
        
    private void FNSHOWWIDGETPAGE (  SplusExecutionContext __context__, ushort SIZE , ushort INTERFACESTYLE ) 
        { 
        Crestron.Logos.SplusObjects.CrestronString CURRENTTHEME;
        // Two-character theme text. It stays empty when INTERFACESTYLE is neither 1 nor 2, as
        // happens before any style message has arrived, and the labels then end with an empty last
        // field.
        CURRENTTHEME  = new Crestron.Logos.SplusObjects.CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 2, this );
        
        
        __context__.SourceCodeLine = 174;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( INTERFACESTYLE == 1 ))  ) ) 
            {
            __context__.SourceCodeLine = 175;
            CURRENTTHEME  .UpdateValue ( "35"  ) ; 
            }
        
        else 
            {
            __context__.SourceCodeLine = 176;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( INTERFACESTYLE == 2 ))  ) ) 
                {
                __context__.SourceCodeLine = 177;
                CURRENTTHEME  .UpdateValue ( "3"  ) ; 
                }
            
            }
        
        __context__.SourceCodeLine = 178;
        // Sent for every SIZE, before any control.
        FNSENDTOAPPLEDEVICE (  __context__ , "@sColorsBrightness|0.7") ; 
        __context__.SourceCodeLine = 179;
        // Small layout. The left column starts at x 0 and the right column at x 160. Label rows
        // sit at y 0 and 120, and button rows at y 28, 71 and 148.
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( SIZE == 1 ))  ) ) 
            { 
            __context__.SourceCodeLine = 183;
            MakeString ( _SplusNVRAM . COUT , "@tLabel|0|0|0|160|30|Lights|{0}", CURRENTTHEME ) ; 
            __context__.SourceCodeLine = 183;
            FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 184;
            // The first number after the command name is the control's tag, here 64, 65, 66 and 68
            // for the four light buttons. Feedback messages put their tag number in the same
            // position.
            MakeString ( _SplusNVRAM . COUT , "@cButton|{0:d}|15|28|60|35|Meeting|19|18", 64) ; 
            __context__.SourceCodeLine = 184;
            FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 185;
            MakeString ( _SplusNVRAM . COUT , "@cButton|{0:d}|85|28|60|35|Proj.|19|18", 65) ; 
            __context__.SourceCodeLine = 185;
            FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 186;
            MakeString ( _SplusNVRAM . COUT , "@cButton|{0:d}|15|71|60|35|Inform.|19|18", 66) ; 
            __context__.SourceCodeLine = 186;
            FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 187;
            MakeString ( _SplusNVRAM . COUT , "@cButton|{0:d}|85|71|60|35|Off|19|18", 68) ; 
            __context__.SourceCodeLine = 187;
            FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 189;
            MakeString ( _SplusNVRAM . COUT , "@tLabel|0|0|120|160|30|Projection screen|{0}", CURRENTTHEME ) ; 
            __context__.SourceCodeLine = 189;
            FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 190;
            MakeString ( _SplusNVRAM . COUT , "@cButton|{0:d}|15|148|60|35|Down|19|18", 90) ; 
            __context__.SourceCodeLine = 190;
            FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 191;
            MakeString ( _SplusNVRAM . COUT , "@cButton|{0:d}|85|148|60|35|Up|19|18", 92) ; 
            __context__.SourceCodeLine = 191;
            FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 193;
            MakeString ( _SplusNVRAM . COUT , "@tLabel|0|160|0|160|30|Projector input|{0}", CURRENTTHEME ) ; 
            __context__.SourceCodeLine = 193;
            FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 194;
            MakeString ( _SplusNVRAM . COUT , "@cButton|{0:d}|175|28|60|35|Hdmi|19|18", 23) ; 
            __context__.SourceCodeLine = 194;
            FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 195;
            MakeString ( _SplusNVRAM . COUT , "@cButton|{0:d}|245|28|60|35|Blu-ray|19|18", 24) ; 
            __context__.SourceCodeLine = 195;
            FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 196;
            MakeString ( _SplusNVRAM . COUT , "@cButton|{0:d}|175|71|60|35|Media|19|18", 25) ; 
            __context__.SourceCodeLine = 196;
            FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 197;
            MakeString ( _SplusNVRAM . COUT , "@cButton|{0:d}|245|71|60|35|ATV|19|18", 26) ; 
            __context__.SourceCodeLine = 197;
            FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 199;
            MakeString ( _SplusNVRAM . COUT , "@tLabel|0|160|120|160|30|Volume|{0}", CURRENTTHEME ) ; 
            __context__.SourceCodeLine = 199;
            FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 200;
            // Volume buttons 51, 52 and 53 are 40 by 40 with different trailing values from the 60
            // by 35 buttons above.
            MakeString ( _SplusNVRAM . COUT , "@cButton|{0:d}|170|150|40|40|s|32|31", 51) ; 
            __context__.SourceCodeLine = 200;
            FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 201;
            MakeString ( _SplusNVRAM . COUT , "@cButton|{0:d}|220|150|40|40|Mute|32|28", 52) ; 
            __context__.SourceCodeLine = 201;
            FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 202;
            MakeString ( _SplusNVRAM . COUT , "@cButton|{0:d}|270|150|40|40|w|32|31", 53) ; 
            __context__.SourceCodeLine = 202;
            FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 204;
            // These style messages refer to controls created earlier in this branch: the font goes
            // to buttons 51 and 53, and the corner radius to 51 through 53.
            MakeString ( _SplusNVRAM . COUT , "@tFont|{0:d}|Guifx v2 Transports|24", 51) ; 
            __context__.SourceCodeLine = 204;
            FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 205;
            MakeString ( _SplusNVRAM . COUT , "@tFont|{0:d}|Guifx v2 Transports|24", 53) ; 
            __context__.SourceCodeLine = 205;
            FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 206;
            MakeString ( _SplusNVRAM . COUT , "@sCornerRadius|{0:d}|20", 51) ; 
            __context__.SourceCodeLine = 206;
            FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 207;
            MakeString ( _SplusNVRAM . COUT , "@sCornerRadius|{0:d}|20", 52) ; 
            __context__.SourceCodeLine = 207;
            FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 208;
            MakeString ( _SplusNVRAM . COUT , "@sCornerRadius|{0:d}|20", 53) ; 
            __context__.SourceCodeLine = 208;
            FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 210;
            // Bargraph with tag 4, placed under the Volume label, ranging 0 to 100 with 50 as the
            // middle field. Its colours are set by the next message.
            MakeString ( _SplusNVRAM . COUT , "@pBargraph|{0:d}|160|190|160|25|h|0|100|50||", 4) ; 
            __context__.SourceCodeLine = 210;
            FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 211;
            MakeString ( _SplusNVRAM . COUT , "@cBargraphColors|{0:d}|3|1", 4) ; 
            __context__.SourceCodeLine = 211;
            FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            } 
        
        else 
            {
            __context__.SourceCodeLine = 213;
            // Normal layout. It uses the same controls and tags as the small layout, with 80-wide
            // light and input buttons instead of 60, the right column at x 240, and a 200-wide
            // bargraph at x 260.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( SIZE == 2 ))  ) ) 
                { 
                __context__.SourceCodeLine = 215;
                MakeString ( _SplusNVRAM . COUT , "@tLabel|0|0|0|240|30|Lights|{0}", CURRENTTHEME ) ; 
                __context__.SourceCodeLine = 215;
                FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                __context__.SourceCodeLine = 216;
                MakeString ( _SplusNVRAM . COUT , "@cButton|{0:d}|35|28|80|35|Meeting|19|18", 64) ; 
                __context__.SourceCodeLine = 216;
                FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                __context__.SourceCodeLine = 217;
                MakeString ( _SplusNVRAM . COUT , "@cButton|{0:d}|125|28|80|35|Proj.|19|18", 65) ; 
                __context__.SourceCodeLine = 217;
                FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                __context__.SourceCodeLine = 218;
                MakeString ( _SplusNVRAM . COUT , "@cButton|{0:d}|35|71|80|35|Inform.|19|18", 66) ; 
                __context__.SourceCodeLine = 218;
                FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                __context__.SourceCodeLine = 219;
                MakeString ( _SplusNVRAM . COUT , "@cButton|{0:d}|125|71|80|35|Off|19|18", 68) ; 
                __context__.SourceCodeLine = 219;
                FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                __context__.SourceCodeLine = 221;
                MakeString ( _SplusNVRAM . COUT , "@tLabel|0|0|120|240|30|Projection screen|{0}", CURRENTTHEME ) ; 
                __context__.SourceCodeLine = 221;
                FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                __context__.SourceCodeLine = 222;
                MakeString ( _SplusNVRAM . COUT , "@cButton|{0:d}|35|148|80|35|Down|19|18", 90) ; 
                __context__.SourceCodeLine = 222;
                FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                __context__.SourceCodeLine = 223;
                MakeString ( _SplusNVRAM . COUT , "@cButton|{0:d}|125|148|80|35|Up|19|18", 92) ; 
                __context__.SourceCodeLine = 223;
                FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                __context__.SourceCodeLine = 225;
                MakeString ( _SplusNVRAM . COUT , "@tLabel|0|240|0|240|30|Projector input|{0}", CURRENTTHEME ) ; 
                __context__.SourceCodeLine = 225;
                FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                __context__.SourceCodeLine = 226;
                MakeString ( _SplusNVRAM . COUT , "@cButton|{0:d}|275|28|80|35|Hdmi|19|18", 23) ; 
                __context__.SourceCodeLine = 226;
                FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                __context__.SourceCodeLine = 227;
                MakeString ( _SplusNVRAM . COUT , "@cButton|{0:d}|365|28|80|35|Blu-ray|19|18", 24) ; 
                __context__.SourceCodeLine = 227;
                FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                __context__.SourceCodeLine = 228;
                MakeString ( _SplusNVRAM . COUT , "@cButton|{0:d}|275|71|80|35|Media|19|18", 25) ; 
                __context__.SourceCodeLine = 228;
                FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                __context__.SourceCodeLine = 229;
                MakeString ( _SplusNVRAM . COUT , "@cButton|{0:d}|365|71|80|35|ATV|19|18", 26) ; 
                __context__.SourceCodeLine = 229;
                FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                __context__.SourceCodeLine = 231;
                MakeString ( _SplusNVRAM . COUT , "@tLabel|0|240|120|240|30|Volume|{0}", CURRENTTHEME ) ; 
                __context__.SourceCodeLine = 231;
                FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                __context__.SourceCodeLine = 232;
                MakeString ( _SplusNVRAM . COUT , "@cButton|{0:d}|290|150|40|40|s|32|31", 51) ; 
                __context__.SourceCodeLine = 232;
                FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                __context__.SourceCodeLine = 233;
                MakeString ( _SplusNVRAM . COUT , "@cButton|{0:d}|340|150|40|40|Mute|32|28", 52) ; 
                __context__.SourceCodeLine = 233;
                FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                __context__.SourceCodeLine = 234;
                MakeString ( _SplusNVRAM . COUT , "@cButton|{0:d}|390|150|40|40|w|32|31", 53) ; 
                __context__.SourceCodeLine = 234;
                FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                __context__.SourceCodeLine = 236;
                MakeString ( _SplusNVRAM . COUT , "@tFont|{0:d}|Guifx v2 Transports|24", 51) ; 
                __context__.SourceCodeLine = 236;
                FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                __context__.SourceCodeLine = 237;
                MakeString ( _SplusNVRAM . COUT , "@tFont|{0:d}|Guifx v2 Transports|24", 53) ; 
                __context__.SourceCodeLine = 237;
                FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                __context__.SourceCodeLine = 238;
                MakeString ( _SplusNVRAM . COUT , "@sCornerRadius|{0:d}|20", 51) ; 
                __context__.SourceCodeLine = 238;
                FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                __context__.SourceCodeLine = 239;
                MakeString ( _SplusNVRAM . COUT , "@sCornerRadius|{0:d}|20", 52) ; 
                __context__.SourceCodeLine = 239;
                FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                __context__.SourceCodeLine = 240;
                MakeString ( _SplusNVRAM . COUT , "@sCornerRadius|{0:d}|20", 53) ; 
                __context__.SourceCodeLine = 240;
                FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                __context__.SourceCodeLine = 242;
                MakeString ( _SplusNVRAM . COUT , "@pBargraph|{0:d}|260|190|200|25|h|0|100|50||", 4) ; 
                __context__.SourceCodeLine = 242;
                FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                __context__.SourceCodeLine = 243;
                MakeString ( _SplusNVRAM . COUT , "@cBargraphColors|{0:d}|3|1", 4) ; 
                __context__.SourceCodeLine = 243;
                FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                } 
            
            }
        
        __context__.SourceCodeLine = 246;
        // Resends the tags that changed since the last report, so the newly built controls can
        // receive them. Unchanged tags are not sent again.
        FNUPDATEFEEDBACK (  __context__ ) ; 
        __context__.SourceCodeLine = 247;
        // Sent after all controls and feedback in every case, including a SIZE that produced no
        // controls.
        FNSENDTOAPPLEDEVICE (  __context__ , "@showPage") ; 
        
        
        }
        
    /// <summary>
    /// Called after a push has set the matching BTNAPPLEDEVICE output. It resynchronizes feedback.
    /// </summary>
    private void FNAPPLEDEVICEPUSH (  SplusExecutionContext __context__, ushort INPUT ) 
        { 
        
        __context__.SourceCodeLine = 253;
        FNUPDATEFEEDBACK (  __context__ ) ; 
        
        
        }
        
    /// <summary>
    /// Called after a release has cleared the matching BTNAPPLEDEVICE output. It resynchronizes
    /// feedback.
    /// </summary>
    private void FNAPPLEDEVICERELEASE (  SplusExecutionContext __context__, ushort INPUT ) 
        { 
        
        __context__.SourceCodeLine = 259;
        FNUPDATEFEEDBACK (  __context__ ) ; 
        
        
        }
        
    /// <summary>
    /// Arms the PINGWAIT1 timer with 1000 as its wait time. Each ping cancels and rearms it, so
    /// PINGWAIT1_CallbackFn runs only when no ping arrives within that time. The timer is first
    /// armed by a ping, so a client that never pings never triggers it.
    /// </summary>
    private void FNBEGINSERVERTIMEOUT (  SplusExecutionContext __context__ ) 
        { 
        
        __context__.SourceCodeLine = 265;
        CreateWait ( "PINGWAIT1" , 1000 , PINGWAIT1_Callback ) ;
        
        }
    
    /// <summary>
    /// Timer expiry handler. It takes the wait off the pending list and then stops and restarts
    /// listening on the configured port.
    /// </summary>
    public void PINGWAIT1_CallbackFn( object stateInfo )
    {
        
        try
        {
            // The platform passes the expiring wait as the state object.
            Wait __LocalWait__ = (Wait)stateInfo;
            SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
            __LocalWait__.RemoveFromList();
            
            
            __context__.SourceCodeLine = 267;
            // Stopping comes before starting so the listener is rebound on the same port.
            Functions.SocketServerStopListen ( IPSERVER ) ; 
            __context__.SourceCodeLine = 268;
            Functions.SocketServerStartListen ( IPSERVER, "0.0.0.0" , (ushort)( NLANVETOPORT.Value) ) ; 
            
        
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(); }
        
    
    }
    
    /// <summary>
    /// Handles client messages that are not pings, style messages or size messages.
    /// Functions.Remove cuts RXCOMMAND up to and including the marker and leaves the rest in place,
    /// so Atoi then reads the number that follows. For example, "#tPush|64!" leaves "64!", Atoi
    /// gives 64, and BTNAPPLEDEVICE[64] goes high. Feedback is resynchronized after every message,
    /// whether or not it matched.
    /// </summary>
    private void FNPARSEAPPLEDEVICEINCOMING (  SplusExecutionContext __context__, Crestron.Logos.SplusObjects.CrestronString RXCOMMAND ) 
        { 
        Crestron.Logos.SplusObjects.CrestronString CSTMP;
        CSTMP  = new Crestron.Logos.SplusObjects.CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 4096, this );
        
        ushort INUM = 0;
        
        
        __context__.SourceCodeLine = 281;
        // Find is a substring test, so a marker anywhere in the message matches. If a message
        // holds more than one marker, the earlier test in this chain wins.
        if ( Functions.TestForTrue  ( ( Functions.Find( "#tPush|" , RXCOMMAND ))  ) ) 
            { 
            __context__.SourceCodeLine = 283;
            CSTMP  .UpdateValue ( Functions.Remove ( "#tPush|" , RXCOMMAND )  ) ; 
            __context__.SourceCodeLine = 284;
            INUM = (ushort) ( Functions.Atoi( RXCOMMAND) ) ; 
            __context__.SourceCodeLine = 285;
            // The output stays high until a release for the same number arrives.
            BTNAPPLEDEVICE[ INUM] .Value = (ushort) ( 1 ) ; 
            __context__.SourceCodeLine = 286;
            FNAPPLEDEVICEPUSH (  __context__ , (ushort)( INUM )) ; 
            } 
        
        else 
            {
            __context__.SourceCodeLine = 288;
            if ( Functions.TestForTrue  ( ( Functions.Find( "#tRelease|" , RXCOMMAND ))  ) ) 
                { 
                __context__.SourceCodeLine = 290;
                CSTMP  .UpdateValue ( Functions.Remove ( "#tRelease|" , RXCOMMAND )  ) ; 
                __context__.SourceCodeLine = 291;
                INUM = (ushort) ( Functions.Atoi( RXCOMMAND) ) ; 
                __context__.SourceCodeLine = 292;
                // Pairs with the push branch above: "#tRelease|64!" lowers BTNAPPLEDEVICE[64].
                BTNAPPLEDEVICE[ INUM] .Value = (ushort) ( 0 ) ; 
                __context__.SourceCodeLine = 293;
                FNAPPLEDEVICERELEASE (  __context__ , (ushort)( INUM )) ; 
                } 
            
            else 
                {
                __context__.SourceCodeLine = 295;
                if ( Functions.TestForTrue  ( ( Functions.Find( "#sLevel|" , RXCOMMAND ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 297;
                    // For "#sLevel|4|57!", the first Remove leaves "4|57!" and the second takes
                    // "4|" into CSTMP, leaving "57!". Atoi then reads 4 and then 57.
                    CSTMP  .UpdateValue ( Functions.Remove ( "#sLevel|" , RXCOMMAND )  ) ; 
                    __context__.SourceCodeLine = 298;
                    CSTMP  .UpdateValue ( Functions.Remove ( "|" , RXCOMMAND )  ) ; 
                    __context__.SourceCodeLine = 299;
                    INUM = (ushort) ( Functions.Atoi( CSTMP ) ) ; 
                    __context__.SourceCodeLine = 300;
                    INUM = (ushort) ( Functions.Atoi( RXCOMMAND) ) ; 
                    } 
                
                else 
                    {
                    __context__.SourceCodeLine = 303;
                    if ( Functions.TestForTrue  ( ( Functions.Find( "#switchEvent|" , RXCOMMAND ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 305;
                        // Same two-number split as the level message, for example
                        // "#switchEvent|3|1!" yields 3 and then 1.
                        CSTMP  .UpdateValue ( Functions.Remove ( "#switchEvent|" , RXCOMMAND )  ) ; 
                        __context__.SourceCodeLine = 306;
                        CSTMP  .UpdateValue ( Functions.Remove ( "|" , RXCOMMAND )  ) ; 
                        __context__.SourceCodeLine = 307;
                        INUM = (ushort) ( Functions.Atoi( CSTMP ) ) ; 
                        __context__.SourceCodeLine = 308;
                        INUM = (ushort) ( Functions.Atoi( RXCOMMAND) ) ; 
                        } 
                    
                    }
                
                }
            
            }
        
        __context__.SourceCodeLine = 311;
        // Runs for every message passed in, including ones that match no marker.
        FNUPDATEFEEDBACK (  __context__ ) ; 
        
        
        }
        
    object BTNAPPLEDEVICEFB_OnChange_0 ( Object __EventInfo__ )
    
        { 
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArguments__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArguments__);
            ushort INUM = 0;
            
        
            
            __context__.SourceCodeLine = 321;
            // One-based index of the input that raised this event, from 1 to 100.
            INUM = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArguments__ ) ) ; 
            __context__.SourceCodeLine = 322;
            // The raw value is stored first and then overwritten with exactly 1 or 0 in the
            // branches below, so the table only ever holds 0 or 1.
            _SplusNVRAM.NTAGSTATUS [ (int)( INUM ) ] = (ushort) ( BTNAPPLEDEVICEFB[ INUM] .Value ) ; 
            __context__.SourceCodeLine = 324;
            if ( Functions.TestForTrue  ( ( BTNAPPLEDEVICEFB[ INUM] .Value)  ) ) 
                { 
                __context__.SourceCodeLine = 326;
                _SplusNVRAM.NTAGSTATUS [ (int)( INUM ) ] = (ushort) ( 1 ) ; 
                __context__.SourceCodeLine = 327;
                MakeString ( _SplusNVRAM . COUT , "@tFeedback|{0:d}|1", (short)INUM) ; 
                __context__.SourceCodeLine = 327;
                FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                __context__.SourceCodeLine = 328;
                // Returns before FNUPDATEFEEDBACK, so NTAGSTATUSOLD for this tag keeps its
                // previous value until a later update runs.
                return this;
                } 
            
            __context__.SourceCodeLine = 330;
            _SplusNVRAM.NTAGSTATUS [ (int)( INUM ) ] = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 331;
            // The low report carries an extra trailing field, 5, that neither the high report nor
            // FNUPDATEFEEDBACK sends.
            MakeString ( _SplusNVRAM . COUT , "@tFeedback|{0:d}|0|5", (short)INUM) ; 
            __context__.SourceCodeLine = 331;
            FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 332;
            // Tags whose last reported value differs from their current value, which can include
            // this tag, are then sent as well.
            FNUPDATEFEEDBACK (  __context__ ) ; 
            
            
        
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(__SignalEventArguments__); }
        return this;
        
    }
    
/// <summary>
/// Fires for a change on any of the 16 analog inputs and reads the one-based index of the input
/// that changed.
/// </summary>
object LVLANALOG_OnChange_1 ( Object __EventInfo__ )
    
        { 
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArguments__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArguments__);
            ushort INUM = 0;
            
            
            __context__.SourceCodeLine = 338;
            INUM = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArguments__ ) ) ; 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(__SignalEventArguments__); }
        return this;
        
    }
    
object TOAPPLEDEVICE_OnChange_2 ( Object __EventInfo__ )
    
        { 
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArguments__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArguments__);
            Crestron.Logos.SplusObjects.CrestronString STX;
            // Working copy of one piece, up to 1024 characters.
            STX  = new Crestron.Logos.SplusObjects.CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 1024, this );
            
        
            
            __context__.SourceCodeLine = 345;
            while ( Functions.TestForTrue  ( ( Functions.Find( "#" , TOAPPLEDEVICE ))  ) ) 
                { 
                __context__.SourceCodeLine = 347;
                STX  .UpdateValue ( Functions.Remove ( "#" , TOAPPLEDEVICE )  ) ; 
                __context__.SourceCodeLine = 348;
                // Length minus one drops exactly the single trailing "#" that Remove included.
                FNSENDTOAPPLEDEVICE (  __context__ , Functions.Left( STX, (int)( (Functions.Length( STX ) - 1) ) )) ; 
                __context__.SourceCodeLine = 345;
                } 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(__SignalEventArguments__); }
        return this;
        
    }
    
/// <summary>
/// Marks the client as connected, which lets FNSENDTOAPPLEDEVICE start sending.
/// </summary>
object IPSERVER_OnSocketConnect_3 ( Object __Info__ )
    
        { 
        Crestron.Logos.SplusObjects.SocketEventInfo __SocketInfo__ = (Crestron.Logos.SplusObjects.SocketEventInfo)__Info__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SocketInfo__);
            
            
            __context__.SourceCodeLine = 357;
            if ( Functions.TestForTrue  ( ( 0)  ) ) 
                {
                __context__.SourceCodeLine = 358;
                Trace( "LanveTo TE server: Socket connected\r\n") ; 
                }
            
            __context__.SourceCodeLine = 359;
            // The output stays high until the disconnect handler clears it.
            STSAPPLEDEVICE  .Value = (ushort) ( 1 ) ; 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(__SocketInfo__); }
        return this;
        
    }
    
/// <summary>
/// Marks the client as gone and clears every tag from 1 to 100. NTAGSTATUSOLD keeps its values, so
/// the next FNUPDATEFEEDBACK reports each tag last reported as 1 as 0.
/// </summary>
object IPSERVER_OnSocketDisconnect_4 ( Object __Info__ )
    
        { 
        Crestron.Logos.SplusObjects.SocketEventInfo __SocketInfo__ = (Crestron.Logos.SplusObjects.SocketEventInfo)__Info__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SocketInfo__);
            ushort I = 0;
            
            
            __context__.SourceCodeLine = 365;
            // Cleared first, so no message goes out through FNSENDTOAPPLEDEVICE from this point.
            STSAPPLEDEVICE  .Value = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 366;
            ushort __FN_FORSTART_VAL__1 = (ushort) (1);
            ushort __FN_FOREND_VAL__1 = (ushort)(100);
            int __FN_FORSTEP_VAL__1 = (int)((1  ) ); 
            for ( I  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (I  >= __FN_FORSTART_VAL__1) && (I  <= __FN_FOREND_VAL__1) ) : ( (I  <= __FN_FORSTART_VAL__1) && (I  >= __FN_FOREND_VAL__1) ) ; I  += (ushort)__FN_FORSTEP_VAL__1) 
                { 
                __context__.SourceCodeLine = 367;
                _SplusNVRAM.NTAGSTATUS [ (int)( I ) ] = (ushort) ( 0 ) ; 
                __context__.SourceCodeLine = 366;
                } 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(__SocketInfo__); }
        return this;
        
    }
    
/// <summary>
/// Takes complete "!"-terminated messages from the receive buffer one at a time; a trailing partial
/// message stays buffered until the rest arrives. Markers are tested in a fixed order: ping, light
/// style, dark style, small size, normal size, and anything else goes to
/// FNPARSEAPPLEDEVICEINCOMING. Because the page build reads the stored style, a style message must
/// be processed before the size message for its theme to apply.
/// </summary>
object IPSERVER_OnSocketReceive_5 ( Object __Info__ )
    
        { 
        Crestron.Logos.SplusObjects.SocketEventInfo __SocketInfo__ = (Crestron.Logos.SplusObjects.SocketEventInfo)__Info__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SocketInfo__);
            Crestron.Logos.SplusObjects.CrestronString CSTMP;
            CSTMP  = new Crestron.Logos.SplusObjects.CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 1024, this );
            
        
            
            __context__.SourceCodeLine = 374;
            while ( Functions.TestForTrue  ( ( Functions.Find( "!" , IPSERVER.SocketRxBuf ))  ) ) 
                { 
                __context__.SourceCodeLine = 376;
                // Gather returns the text up to and including the first "!" and removes it from
                // SocketRxBuf. This shrinks the buffer on each pass and ends the loop once no "!"
                // remains.
                CSTMP  .UpdateValue ( Functions.Gather ( "!" , IPSERVER.SocketRxBuf )  ) ; 
                __context__.SourceCodeLine = 377;
                if ( Functions.TestForTrue  ( ( 0)  ) ) 
                    {
                    __context__.SourceCodeLine = 378;
                    Trace( "AVontrol TE server: received = {0}\r\n", CSTMP ) ; 
                    }
                
                __context__.SourceCodeLine = 380;
                if ( Functions.TestForTrue  ( ( Functions.Find( "#Ping" , CSTMP ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 382;
                    // Cancels the pending timeout before replying and rearming it, so each ping
                    // restarts the full wait.
                    CancelWait ( "PINGWAIT1" ) ; 
                    __context__.SourceCodeLine = 383;
                    // Sent directly with its own "#" terminator, without going through
                    // FNSENDTOAPPLEDEVICE.
                    Functions.SocketSend ( IPSERVER , "@Pong#") ; 
                    __context__.SourceCodeLine = 384;
                    if ( Functions.TestForTrue  ( ( 0)  ) ) 
                        {
                        __context__.SourceCodeLine = 385;
                        Trace( "LanveTo TE server: sending pong to Apple Device\r\n") ; 
                        }
                    
                    __context__.SourceCodeLine = 386;
                    FNBEGINSERVERTIMEOUT (  __context__ ) ; 
                    } 
                
                else 
                    {
                    __context__.SourceCodeLine = 388;
                    // Tested before the size markers, so a message containing both a style marker
                    // and a size marker only sets the style.
                    if ( Functions.TestForTrue  ( ( Functions.Find( "#InterfaceStyle|Light" , CSTMP ))  ) ) 
                        {
                        __context__.SourceCodeLine = 389;
                        // The style is only stored here. It takes effect on the next size message.
                        _SplusNVRAM.STSWIDGETINTERFACESTYLE = (ushort) ( 1 ) ; 
                        }
                    
                    else 
                        {
                        __context__.SourceCodeLine = 390;
                        if ( Functions.TestForTrue  ( ( Functions.Find( "#InterfaceStyle|Dark" , CSTMP ))  ) ) 
                            {
                            __context__.SourceCodeLine = 391;
                            _SplusNVRAM.STSWIDGETINTERFACESTYLE = (ushort) ( 2 ) ; 
                            }
                        
                        else 
                            {
                            __context__.SourceCodeLine = 393;
                            if ( Functions.TestForTrue  ( ( Functions.Find( "#WidgetSize|Small" , CSTMP ))  ) ) 
                                {
                                __context__.SourceCodeLine = 394;
                                // Passes the style stored by an earlier message, or 0 if none has
                                // arrived yet.
                                FNSHOWWIDGETPAGE (  __context__ , (ushort)( 1 ), (ushort)( _SplusNVRAM.STSWIDGETINTERFACESTYLE )) ; 
                                }
                            
                            else 
                                {
                                __context__.SourceCodeLine = 395;
                                if ( Functions.TestForTrue  ( ( Functions.Find( "#WidgetSize|Normal" , CSTMP ))  ) ) 
                                    {
                                    __context__.SourceCodeLine = 396;
                                    FNSHOWWIDGETPAGE (  __context__ , (ushort)( 2 ), (ushort)( _SplusNVRAM.STSWIDGETINTERFACESTYLE )) ; 
                                    }
                                
                                else 
                                    {
                                    __context__.SourceCodeLine = 397;
                                    // The condition is the constant 1, so every message that
                                    // matches none of the markers above is parsed.
                                    if ( Functions.TestForTrue  ( ( 1)  ) ) 
                                        {
                                        __context__.SourceCodeLine = 398;
                                        // Passes the gathered copy, so the removals done while
                                        // parsing change CSTMP and leave SocketRxBuf alone.
                                        FNPARSEAPPLEDEVICEINCOMING (  __context__ , CSTMP) ; 
                                        }
                                    
                                    }
                                
                                }
                            
                            }
                        
                        }
                    
                    }
                
                __context__.SourceCodeLine = 374;
                } 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(__SocketInfo__); }
        return this;
        
    }
    
/// <summary>
/// Handler attached for socket status changes on the server.
/// </summary>
object IPSERVER_OnSocketStatus_6 ( Object __Info__ )
    
        { 
        Crestron.Logos.SplusObjects.SocketEventInfo __SocketInfo__ = (Crestron.Logos.SplusObjects.SocketEventInfo)__Info__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SocketInfo__);
            
            
            __context__.SourceCodeLine = 404;
            if ( Functions.TestForTrue  ( ( 0)  ) ) 
                {
                __context__.SourceCodeLine = 405;
                Trace( "LanveTo TE server: socket status = {0:d}\r\n", IPSERVER.SocketStatus ) ; 
                }
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(__SocketInfo__); }
        return this;
        
    }
    
/// <summary>
/// Creates the persistent state, the TCP server and every signal, registers each signal under its
/// key in the module's lists, and attaches the change and socket handlers. Signal arrays are filled
/// from index 1, so element n of an array gets key base + n - 1; for example, BTNAPPLEDEVICE[100]
/// is registered under digital output key 100.
/// </summary>
public override void LogosSplusInitialize()
    {
        _SplusNVRAM = new SplusNVRAM( this );
        
        _SplusNVRAM.STSLIGHTS = new ushort[ 4 ];
        // 101 slots so that tags can be addressed 1 to 100 directly by their number.
        _SplusNVRAM.NTAGSTATUS = new ushort[ 101 ];
        _SplusNVRAM.NTAGSTATUSOLD = new ushort[ 101 ];
        // Shared message buffer of up to 1024 characters, used by every MakeString in this module.
        _SplusNVRAM.COUT  = new Crestron.Logos.SplusObjects.CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 1024, this );
        
        // The server is created with a buffer size of 4096.
        IPSERVER  = new Crestron.Logos.SplusObjects.SplusTcpServer(4096, this );
        
        // 100 feedback inputs at digital input keys 0 to 99, each linked to the same event handler
        // below.
        BTNAPPLEDEVICEFB = new Crestron.Logos.SplusObjects.InOutArray<DigitalInput>( 100, this );
        for( uint i = 0; i < 100; i++ )
        {
            BTNAPPLEDEVICEFB[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( BTNAPPLEDEVICEFB__DigitalInput__ + i, BTNAPPLEDEVICEFB__DigitalInput__, this );
            m_DigitalInputList.Add( BTNAPPLEDEVICEFB__DigitalInput__ + i, BTNAPPLEDEVICEFB[i+1] );
        }
        
        STSAPPLEDEVICE = new Crestron.Logos.SplusObjects.DigitalOutput( STSAPPLEDEVICE__DigitalOutput__, this );
        m_DigitalOutputList.Add( STSAPPLEDEVICE__DigitalOutput__, STSAPPLEDEVICE );
        
        BTNAPPLEDEVICE = new Crestron.Logos.SplusObjects.InOutArray<DigitalOutput>( 100, this );
        for( uint i = 0; i < 100; i++ )
        {
            BTNAPPLEDEVICE[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( BTNAPPLEDEVICE__DigitalOutput__ + i, this );
            m_DigitalOutputList.Add( BTNAPPLEDEVICE__DigitalOutput__ + i, BTNAPPLEDEVICE[i+1] );
        }
        
        // 16 analog inputs at analog-serial input keys 1 to 16, after TOAPPLEDEVICE at key 0.
        LVLANALOG = new Crestron.Logos.SplusObjects.InOutArray<AnalogInput>( 16, this );
        for( uint i = 0; i < 16; i++ )
        {
            LVLANALOG[i+1] = new Crestron.Logos.SplusObjects.AnalogInput( LVLANALOG__AnalogSerialInput__ + i, LVLANALOG__AnalogSerialInput__, this );
            m_AnalogInputList.Add( LVLANALOG__AnalogSerialInput__ + i, LVLANALOG[i+1] );
        }
        
        NLIGHTSLEVEL_1 = new Crestron.Logos.SplusObjects.AnalogOutput( NLIGHTSLEVEL_1__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( NLIGHTSLEVEL_1__AnalogSerialOutput__, NLIGHTSLEVEL_1 );
        
        NLIGHTSLEVEL_2 = new Crestron.Logos.SplusObjects.AnalogOutput( NLIGHTSLEVEL_2__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( NLIGHTSLEVEL_2__AnalogSerialOutput__, NLIGHTSLEVEL_2 );
        
        NLIGHTSLEVEL_3 = new Crestron.Logos.SplusObjects.AnalogOutput( NLIGHTSLEVEL_3__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( NLIGHTSLEVEL_3__AnalogSerialOutput__, NLIGHTSLEVEL_3 );
        
        NMAINLEVEL = new Crestron.Logos.SplusObjects.AnalogOutput( NMAINLEVEL__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( NMAINLEVEL__AnalogSerialOutput__, NMAINLEVEL );
        
        // Three outputs at analog output keys 4 to 6, following NMAINLEVEL at 3.
        NACTUALDIMMERLEVEL = new Crestron.Logos.SplusObjects.InOutArray<AnalogOutput>( 3, this );
        for( uint i = 0; i < 3; i++ )
        {
            NACTUALDIMMERLEVEL[i+1] = new Crestron.Logos.SplusObjects.AnalogOutput( NACTUALDIMMERLEVEL__AnalogSerialOutput__ + i, this );
            m_AnalogOutputList.Add( NACTUALDIMMERLEVEL__AnalogSerialOutput__ + i, NACTUALDIMMERLEVEL[i+1] );
        }
        
        // Serial buffer input holding up to 1024 characters, at analog-serial input key 0. Its
        // unconsumed text is what TOAPPLEDEVICE_OnChange_2 searches for "#".
        TOAPPLEDEVICE = new Crestron.Logos.SplusObjects.BufferInput( TOAPPLEDEVICE__AnalogSerialInput__, 1024, this );
        m_StringInputList.Add( TOAPPLEDEVICE__AnalogSerialInput__, TOAPPLEDEVICE );
        
        // Registered under key 10 in the parameter list. FunctionMain and the timer callback read
        // it as the listening port.
        NLANVETOPORT = new UShortParameter( NLANVETOPORT__Parameter__, this );
        m_ParameterList.Add( NLANVETOPORT__Parameter__, NLANVETOPORT );
        
        
        PINGWAIT1_Callback = new WaitFunction( PINGWAIT1_CallbackFn );
        
        // One shared handler serves all 100 feedback inputs and finds the changed one with
        // GetLastModifiedArrayIndex.
        for( uint i = 0; i < 100; i++ )
            BTNAPPLEDEVICEFB[i+1].OnDigitalChange.Add( new InputChangeHandlerWrapper( BTNAPPLEDEVICEFB_OnChange_0, false ) );
            
        for( uint i = 0; i < 16; i++ )
            LVLANALOG[i+1].OnAnalogChange.Add( new InputChangeHandlerWrapper( LVLANALOG_OnChange_1, false ) );
            
        TOAPPLEDEVICE.OnSerialChange.Add( new InputChangeHandlerWrapper( TOAPPLEDEVICE_OnChange_2, false ) );
        // Connect, disconnect and receive are wrapped with true and status with false, as passed
        // to SocketHandlerWrapper.
        IPSERVER.OnSocketConnect.Add( new SocketHandlerWrapper( IPSERVER_OnSocketConnect_3, true ) );
        IPSERVER.OnSocketDisconnect.Add( new SocketHandlerWrapper( IPSERVER_OnSocketDisconnect_4, true ) );
        IPSERVER.OnSocketReceive.Add( new SocketHandlerWrapper( IPSERVER_OnSocketReceive_5, true ) );
        IPSERVER.OnSocketStatus.Add( new SocketHandlerWrapper( IPSERVER_OnSocketStatus_6, false ) );
        
        // Called once every NVRAM array and the string exist, after all signals are set up.
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        // Hands the state object to the base class through its NVRAM property.
        NVRAM = _SplusNVRAM;
    }
    
    public override void LogosSimplSharpInitialize()
    {
        
        
    }
    
    /// <summary>
    /// Passes the instance name, reference ID and string encoding to the base class. All signal
    /// setup happens later, in LogosSplusInitialize.
    /// </summary>
    public UserModuleClass_LANVETO_TE_SERVER ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
    
    
    /// <summary>
    /// Returns 1 for null and 0 otherwise, the integer truth form S+ code works with.
    /// </summary>
    public int  IsNull ( object obj )
	{ if(obj == null) return 1; return 0; }

    }
}
