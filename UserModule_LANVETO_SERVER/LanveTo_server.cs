/*
 * Runs a control server for a touch app on a connected handheld device. It builds pages of labels,
 * buttons, bargraphs and switches by sending '#'-terminated text commands on TOAPPLEDEVICE, and
 * turns '!'-terminated events read from FROMAPPLEDEVICE into analog levels, button outputs and
 * further page updates. A push on CLIENTCONNECTED runs FINITAPPLEDEVICE, which styles the app,
 * sends the menu that matches the stored power flag and replays every active feedback tag.
 * FPARSEAPPLEDEVICEINCOMING routes pushes, releases, level changes, switch events and alert
 * answers to the page builders, the power sequence and the light presets. Shared state sits in the
 * NVRAM structure: per-tag feedback with its last-sent copy, the power flag, three light presets
 * and COUT, a scratch string that every builder overwrites just before sending. Timed steps run
 * through named waits whose callbacks finish the power sequences or store a preset.
 */
using System;
using Crestron;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using Crestron.SimplSharp;

namespace UserModule_LANVETO_SERVER
{
    public class UserModuleClass_LANVETO_SERVER : Crestron.Logos.SplusObjects.SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        /// <summary>
        /// Signal numbers for the module's inputs and outputs. Analog and serial inputs share one
        /// numbering, as do analog and serial outputs, and each array takes a run of consecutive
        /// numbers from its base. LVLANALOG starts at 5 and takes 16 numbers (5 to 20),
        /// BTNAPPLEDEVICEFB takes digital inputs 1 to 255 after CLIENTCONNECTED at 0, and
        /// NACTUALDIMMERLEVEL takes analog outputs 6 to 8 after NMAINLEVEL at 5.
        /// </summary>
        const uint PASSTHRU__AnalogSerialInput__ = 0;
        const uint FROMAPPLEDEVICE__AnalogSerialInput__ = 1;
        const uint CLIENTCONNECTED__DigitalInput__ = 0;
        const uint BTNAPPLEDEVICEFB__DigitalInput__ = 1;
        const uint CPROJECTORINFO_LAMPHOURS__AnalogSerialInput__ = 2;
        const uint CPROJECTORINFO_LAMPSTATUS__AnalogSerialInput__ = 3;
        const uint CPROJECTORINFO_ERRORSTATUS__AnalogSerialInput__ = 4;
        const uint LVLANALOG__AnalogSerialInput__ = 5;
        const uint TOAPPLEDEVICE__AnalogSerialOutput__ = 0;
        const uint NMICLEVEL_1__AnalogSerialOutput__ = 1;
        const uint NMICLEVEL_2__AnalogSerialOutput__ = 2;
        const uint NMICLEVEL_3__AnalogSerialOutput__ = 3;
        const uint NMICLEVEL_4__AnalogSerialOutput__ = 4;
        const uint NMAINLEVEL__AnalogSerialOutput__ = 5;
        const uint BTNAPPLEDEVICE__DigitalOutput__ = 0;
        const uint NACTUALDIMMERLEVEL__AnalogSerialOutput__ = 6;
        /// <summary>
        /// PASSTHRU and FROMAPPLEDEVICE are 2048-character buffer inputs that their change handlers
        /// drain with Gather. Text stays in the buffer until a delimiter arrives, so a message
        /// split across several serial updates is still handled as one.
        /// </summary>
        BufferInput PASSTHRU;
        BufferInput FROMAPPLEDEVICE;
        DigitalInput CLIENTCONNECTED;
        InOutArray<DigitalInput> BTNAPPLEDEVICEFB;
        /// <summary>
        /// Projector text shown on the options page (menu 4). Each holds at most 20 characters, and
        /// an empty value is replaced with "--" when that page is built.
        /// </summary>
        StringInput CPROJECTORINFO_LAMPHOURS;
        StringInput CPROJECTORINFO_LAMPSTATUS;
        StringInput CPROJECTORINFO_ERRORSTATUS;
        /// <summary>
        /// Sixteen analog inputs, but only elements 6, 7 and 8 cause any output; they drive
        /// switches 61, 62 and 63 on the lights page.
        /// </summary>
        InOutArray<AnalogInput> LVLANALOG;
        /// <summary>
        /// The only path to the device. All writes go through FSENDTOAPPLEDEVICE, which adds the
        /// '#' terminator.
        /// </summary>
        StringOutput TOAPPLEDEVICE;
        /// <summary>
        /// Levels for the four microphone bars (device tags 1 to 4) and the main volume bar (tag
        /// 5). The parser writes them when the device reports a bar change, and power-on sets them
        /// to 90 and 40.
        /// </summary>
        AnalogOutput NMICLEVEL_1;
        AnalogOutput NMICLEVEL_2;
        AnalogOutput NMICLEVEL_3;
        AnalogOutput NMICLEVEL_4;
        AnalogOutput NMAINLEVEL;
        /// <summary>
        /// One digital output per device tag, indexed by tag number 1 to 255. It is high from a
        /// "#tPush|N" until the matching "#tRelease|N". Element 6 is also pulsed during shutdown.
        /// </summary>
        InOutArray<DigitalOutput> BTNAPPLEDEVICE;
        /// <summary>
        /// Current levels of the three light zones. They are written from bars 6 to 8, from
        /// switches 61 to 63 and by preset recall, and FUPDATEFEEDBACK compares them with the
        /// stored presets to light the preset buttons.
        /// </summary>
        InOutArray<AnalogOutput> NACTUALDIMMERLEVEL;
        /// <summary>
        /// Delegates for the six timed steps of the power sequence. Callbacks 0 to 2 finish a start
        /// and callbacks 3 to 5 finish a shutdown.
        /// </summary>
        WaitFunction __SPLS_TMPVAR__WAITLABEL_0___Callback;
        WaitFunction __SPLS_TMPVAR__WAITLABEL_1___Callback;
        WaitFunction __SPLS_TMPVAR__WAITLABEL_2___Callback;
        WaitFunction __SPLS_TMPVAR__WAITLABEL_3___Callback;
        WaitFunction __SPLS_TMPVAR__WAITLABEL_4___Callback;
        WaitFunction __SPLS_TMPVAR__WAITLABEL_5___Callback;
        /// <summary>
        /// Delegates for the three hold-to-store waits of the light preset buttons, tags 64, 65 and
        /// 66.
        /// </summary>
        WaitFunction LIGHTSWAIT_1_Callback;
        WaitFunction LIGHTSWAIT_2_Callback;
        WaitFunction LIGHTSWAIT_3_Callback;
        /// <summary>
        /// State held in the module's NVRAM structure, which LogosSplusInitialize creates and
        /// assigns to NVRAM. Every handler and wait callback reads and writes these fields.
        /// </summary>
        [SplusStructAttribute(-1, true, false)]
        public class SplusNVRAM : SplusStructureBase
        {

            [SplusStructAttribute(0, false, true)]
            public ushort NMENU = 0;
            /// <summary>
            /// Feedback state per device tag, 0 or 1, used at indices 1 to 255. Indices 64 to 66
            /// are recomputed from the light levels on every FUPDATEFEEDBACK, so any value written
            /// there from outside is replaced on the next call.
            /// </summary>
            [SplusStructAttribute(1, false, true)]
            public ushort[] NTAGSTATE = new ushort[256];
            /// <summary>
            /// The state last sent to the device for each tag. FUPDATEFEEDBACK sends a tag only
            /// when this copy differs from NTAGSTATE, and then updates it, so each change goes out
            /// once.
            /// </summary>
            [SplusStructAttribute(2, false, true)]
            public ushort[] NTAGSTATEOLD = new ushort[256];
            /// <summary>
            /// A 256-character scratch string shared by every command builder. Each MakeString
            /// overwrites it, so it has to be passed to FSENDTOAPPLEDEVICE before the next command
            /// is built.
            /// </summary>
            [SplusStructAttribute(3, false, true)]
            public CrestronString COUT;
            /// <summary>
            /// Power flag. It is set to 1 at once when the system starts, and cleared one second
            /// into a shutdown by wait callback 3. FINITAPPLEDEVICE reads it to choose between the
            /// full menu and the single Start item.
            /// </summary>
            [SplusStructAttribute(4, false, true)]
            public ushort NSYSTEMPOWER = 0;
            /// <summary>
            /// Light presets indexed [preset, zone] with both indices 1 to 3. Row 0 and column 0
            /// are never accessed here. Example: NLIGHTSPRESET[2,3] is the zone 3 level of preset
            /// 2, which is tag 65.
            /// </summary>
            [SplusStructAttribute(5, false, true)]
            public ushort[,] NLIGHTSPRESET = new ushort[4, 4];
            
            
            public SplusNVRAM(SplusObject __caller__ ) : base ( __caller__ ) {}

        }
        
        /// <summary>
        /// Null until LogosSplusInitialize creates it, so that method must run before any handler
        /// or FunctionMain touches NVRAM fields.
        /// </summary>
        SplusNVRAM _SplusNVRAM = null;
        
        /// <summary>
        /// Wraps CEvent so that its boolean results come back as 1 or 0.
        /// </summary>
        public class __CEvent__ : CEvent
        {
            public __CEvent__() {}
            public void Close() { base.Close(); }
            public int Reset() { return base.Reset() ? 1 : 0; }
            public int Set() { return base.Set() ? 1 : 0; }
            public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
        }
        /// <summary>
        /// Wraps CMutex so that the wait result comes back as 1 or 0.
        /// </summary>
        public class __CMutex__ : CMutex
        {
            public __CMutex__() {}
            public void Close() { base.Close(); }
            public void ReleaseMutex() { base.ReleaseMutex(); }
            public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
        }
         /// <summary>
         /// Returns 1 for a null reference and 0 otherwise.
         /// </summary>
         public int IsNull( object obj ){ return (obj == null) ? 1 : 0; }
        private void FSENDTOAPPLEDEVICE (  SplusExecutionContext __context__, CrestronString CTX ) 
            { 
            CrestronString TX;
            TX  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 2048, this );
            
            
            __context__.SourceCodeLine = 187;
            TX .UpdateValue ( CTX + "#"  ) ; 
            __context__.SourceCodeLine = 190;
            TOAPPLEDEVICE  .UpdateValue ( TX  ) ; 
            
            
            }
            
        private void FUPDATEFEEDBACK (  SplusExecutionContext __context__ ) 
            { 
            ushort I = 0;
            
            
            __context__.SourceCodeLine = 197;
            // Tag 64 (preset 1) is on only when all three zone levels equal preset row 1. Example:
            // presets 25/25/25 with zone levels 25, 25, 30 give 0; once zone 3 reaches 25 the
            // result is 1, and the loop below sends "@tFeedback|64|1".
            _SplusNVRAM.NTAGSTATE [ 64] = (ushort) ( Functions.BoolToInt( Functions.TestForTrue( Functions.BoolToInt( (Functions.TestForTrue(Functions.BoolToInt( NACTUALDIMMERLEVEL[ 1 ] .Value == _SplusNVRAM.NLIGHTSPRESET[ 1 , 1 ] )) && Functions.TestForTrue(Functions.BoolToInt( NACTUALDIMMERLEVEL[ 2 ] .Value == _SplusNVRAM.NLIGHTSPRESET[ 1 , 2 ] ))) )) && Functions.TestForTrue(Functions.BoolToInt( NACTUALDIMMERLEVEL[ 3 ] .Value == _SplusNVRAM.NLIGHTSPRESET[ 1 , 3 ] )) )  ) ; 
            __context__.SourceCodeLine = 204;
            // Same test against preset row 2 for tag 65. More than one preset tag can be on at
            // once when two presets hold equal values.
            _SplusNVRAM.NTAGSTATE [ 65] = (ushort) ( Functions.BoolToInt( Functions.TestForTrue( Functions.BoolToInt( (Functions.TestForTrue(Functions.BoolToInt( NACTUALDIMMERLEVEL[ 1 ] .Value == _SplusNVRAM.NLIGHTSPRESET[ 2 , 1 ] )) && Functions.TestForTrue(Functions.BoolToInt( NACTUALDIMMERLEVEL[ 2 ] .Value == _SplusNVRAM.NLIGHTSPRESET[ 2 , 2 ] ))) )) && Functions.TestForTrue(Functions.BoolToInt( NACTUALDIMMERLEVEL[ 3 ] .Value == _SplusNVRAM.NLIGHTSPRESET[ 2 , 3 ] )) )  ) ; 
            __context__.SourceCodeLine = 211;
            // Same test against preset row 3 for tag 66.
            _SplusNVRAM.NTAGSTATE [ 66] = (ushort) ( Functions.BoolToInt( Functions.TestForTrue( Functions.BoolToInt( (Functions.TestForTrue(Functions.BoolToInt( NACTUALDIMMERLEVEL[ 1 ] .Value == _SplusNVRAM.NLIGHTSPRESET[ 3 , 1 ] )) && Functions.TestForTrue(Functions.BoolToInt( NACTUALDIMMERLEVEL[ 2 ] .Value == _SplusNVRAM.NLIGHTSPRESET[ 3 , 2 ] ))) )) && Functions.TestForTrue(Functions.BoolToInt( NACTUALDIMMERLEVEL[ 3 ] .Value == _SplusNVRAM.NLIGHTSPRESET[ 3 , 3 ] )) )  ) ; 
            __context__.SourceCodeLine = 218;
            ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ;
            ushort __FN_FOREND_VAL__1 = (ushort)255; 
            int __FN_FORSTEP_VAL__1 = (int)1; 
            for ( I  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (I  >= __FN_FORSTART_VAL__1) && (I  <= __FN_FOREND_VAL__1) ) : ( (I  <= __FN_FORSTART_VAL__1) && (I  >= __FN_FOREND_VAL__1) ) ; I  += (ushort)__FN_FORSTEP_VAL__1) 
                {
                __context__.SourceCodeLine = 220;
                // Copying the new state into NTAGSTATEOLD before sending means a second call right
                // after sends nothing. The event paths often call this twice in a row, for example
                // after a parsed message and again in the receive loop.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt (_SplusNVRAM.NTAGSTATEOLD[ I ] != _SplusNVRAM.NTAGSTATE[ I ])) ) ) 
                    {
                    __context__.SourceCodeLine = 222;
                    _SplusNVRAM.NTAGSTATEOLD [ I]  = (ushort) ( _SplusNVRAM.NTAGSTATE[ I ] ) ; 
                    __context__.SourceCodeLine = 223;
                    if ( Functions.TestForTrue  ( ( _SplusNVRAM.NTAGSTATE[ I ])  ) ) 
                        {
                        __context__.SourceCodeLine = 225;
                        // An on state sends "@tFeedback|N|1". An off state sends the same command
                        // with an extra "|5" field, for example "@tFeedback|64|0|5".
                        MakeString ( _SplusNVRAM.COUT , "@tFeedback|{0:d}|1", I ) ; 
                        __context__.SourceCodeLine = 225;
                        FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                        }
                    
                    else 
                        {
                        __context__.SourceCodeLine = 229;
                        MakeString ( _SplusNVRAM.COUT , "@tFeedback|{0:d}|0|5", I ) ; 
                        __context__.SourceCodeLine = 229;
                        FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                        }
                    
                    }
                
                __context__.SourceCodeLine = 218;
                } 
            
            
            }
            
        /// <summary>
        /// Sets up a freshly connected app: global styling first, then the menu chosen by
        /// NSYSTEMPOWER, three query commands, and a replay of every tag that is on. Only
        /// CLIENTCONNECTED_OnPush_0 calls it.
        /// </summary>
        private void FINITAPPLEDEVICE (  SplusExecutionContext __context__ ) 
            { 
            ushort I = 0;
            
            
            __context__.SourceCodeLine = 238;
            // Fixed styling commands. They are sent before any page or menu so that later elements
            // use these settings.
            FSENDTOAPPLEDEVICE (  __context__ , "@sColorsBrightness|0.7") ; 
            __context__.SourceCodeLine = 239;
            FSENDTOAPPLEDEVICE (  __context__ , "@setBackgroundLandscape|32") ; 
            __context__.SourceCodeLine = 240;
            FSENDTOAPPLEDEVICE (  __context__ , "@setBackgroundPortrait|32") ; 
            __context__.SourceCodeLine = 241;
            FSENDTOAPPLEDEVICE (  __context__ , "@setMenuBackgroundColor|34") ; 
            __context__.SourceCodeLine = 242;
            FSENDTOAPPLEDEVICE (  __context__ , "@showsTouchWhenHighlighted|41009|0|1") ; 
            __context__.SourceCodeLine = 243;
            FSENDTOAPPLEDEVICE (  __context__ , "@configureMenuItemProperties|30|22|0|35|3||23|1|2|3|-15") ; 
            __context__.SourceCodeLine = 245;
            // Sets the global corner radius to 7. Page builders that raise it for round buttons
            // (35 or 40) set it back to this same value when they finish.
            MakeString ( _SplusNVRAM.COUT , "@sCornerRadiusGlobal|{0:d}", 7) ; 
            __context__.SourceCodeLine = 245;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 246;
            FSENDTOAPPLEDEVICE (  __context__ , "@sCornerRadius|33001|30") ; 
            __context__.SourceCodeLine = 248;
            // A powered system gets the five-item menu (tags 1 to 5). An unpowered one gets a
            // single item with tag 10, which FAPPLEDEVICEPUSH treats as the start command. The
            // same two strings are sent by wait callbacks 1 and 4, so a change to the menu has to
            // be made in both places.
            if ( Functions.TestForTrue  ( ( _SplusNVRAM.NSYSTEMPOWER)  ) ) 
                {
                __context__.SourceCodeLine = 249;
                FSENDTOAPPLEDEVICE (  __context__ , "@initUpdatedMenu|1-icon.913|2-icon.603|3-icon.513|4-icon.917|5-icon.505") ; 
                }
            
            else 
                {
                __context__.SourceCodeLine = 252;
                MakeString ( _SplusNVRAM.COUT , "@initUpdatedMenu|{0:d}-icon.503", 10) ; 
                __context__.SourceCodeLine = 252;
                FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                }
            
            __context__.SourceCodeLine = 255;
            // Query commands sent after the menu. FPARSEAPPLEDEVICEINCOMING has no branch that
            // matches their replies.
            FSENDTOAPPLEDEVICE (  __context__ , "@bLevel?") ; 
            __context__.SourceCodeLine = 256;
            FSENDTOAPPLEDEVICE (  __context__ , "@bState?") ; 
            __context__.SourceCodeLine = 257;
            FSENDTOAPPLEDEVICE (  __context__ , "@systemDate?") ; 
            __context__.SourceCodeLine = 259;
            // FUPDATEFEEDBACK only sends changes, so tags already sent to an earlier connection
            // would not be sent again. The loop that follows resends "@tFeedback|N|1" for every
            // tag that is on. Tags that are off are not resent.
            FUPDATEFEEDBACK (  __context__ ) ; 
            __context__.SourceCodeLine = 260;
            ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ;
            ushort __FN_FOREND_VAL__1 = (ushort)255; 
            int __FN_FORSTEP_VAL__1 = (int)1; 
            for ( I  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (I  >= __FN_FORSTART_VAL__1) && (I  <= __FN_FOREND_VAL__1) ) : ( (I  <= __FN_FORSTART_VAL__1) && (I  >= __FN_FOREND_VAL__1) ) ; I  += (ushort)__FN_FORSTEP_VAL__1) 
                {
                __context__.SourceCodeLine = 262;
                if ( Functions.TestForTrue  ( ( _SplusNVRAM.NTAGSTATE[ I ])  ) ) 
                    {
                    __context__.SourceCodeLine = 264;
                    MakeString ( _SplusNVRAM.COUT , "@tFeedback|{0:d}|1", I ) ; 
                    __context__.SourceCodeLine = 264;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    }
                
                __context__.SourceCodeLine = 260;
                } 
            
            
            }
            
        /// <summary>
        /// Adds the main volume block at the bottom of the current page: a label, down, mute and up
        /// buttons (tags 31, 32, 33), and bargraph 5. Menu page 1 and the Blu-ray page both call
        /// it.
        /// </summary>
        private void FSHOWMAINVOLUME (  SplusExecutionContext __context__ ) 
            { 
            
            __context__.SourceCodeLine = 271;
            FSENDTOAPPLEDEVICE (  __context__ , "@tLabel|0|0|505|640|30|Volume") ; 
            __context__.SourceCodeLine = 272;
            // Raises the corner radius to 35 so that the three 70x70 buttons are drawn round. It
            // is set back to 7 at the end of this method.
            FSENDTOAPPLEDEVICE (  __context__ , "@sCornerRadiusGlobal|35") ; 
            __context__.SourceCodeLine = 274;
            MakeString ( _SplusNVRAM.COUT , "@cButton|{0:d}|205|535|70|70|s|32|31", 31) ; 
            __context__.SourceCodeLine = 274;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 275;
            MakeString ( _SplusNVRAM.COUT , "@cButton|{0:d}|285|535|70|70|Mute|32|28", 32) ; 
            __context__.SourceCodeLine = 275;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 276;
            MakeString ( _SplusNVRAM.COUT , "@cButton|{0:d}|365|535|70|70|w|32|31", 33) ; 
            __context__.SourceCodeLine = 276;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 278;
            // Only buttons 31 and 33 get this font; their labels "s" and "w" are shown in it. The
            // Mute button keeps the default font.
            MakeString ( _SplusNVRAM.COUT , "@tFont|{0:d}|Guifx v2 Transports|36", 31) ; 
            __context__.SourceCodeLine = 278;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 279;
            MakeString ( _SplusNVRAM.COUT , "@tFont|{0:d}|Guifx v2 Transports|36", 33) ; 
            __context__.SourceCodeLine = 279;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 281;
            // Bar tag 5 starts at the current NMAINLEVEL, for example 40 right after power-on.
            // When the user moves it, "#sLevel|5|x" comes back and the parser writes x to
            // NMAINLEVEL.
            MakeString ( _SplusNVRAM.COUT , "@pBargraph|{0:d}|170|600|300|40|h|0|100|{1:d}||", 5, NMAINLEVEL  .Value) ; 
            __context__.SourceCodeLine = 281;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 283;
            // Ties buttons 31 and 33 to bar 5 with steps of -1 and +1, so the device changes the
            // bar itself and reports the new value as an sLevel event.
            MakeString ( _SplusNVRAM.COUT , "@aLevelControl|{0:d}|{1:d}|-1|20", 31, 5) ; 
            __context__.SourceCodeLine = 283;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 284;
            MakeString ( _SplusNVRAM.COUT , "@aLevelControl|{0:d}|{1:d}|1|20", 33, 5) ; 
            __context__.SourceCodeLine = 284;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 285;
            MakeString ( _SplusNVRAM.COUT , "@sCornerRadiusGlobal|{0:d}", 7) ; 
            __context__.SourceCodeLine = 285;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            
            
            }
            
        private void FAPPLEDEVICESHOWPAGE (  SplusExecutionContext __context__, ushort MENU ) 
            { 
            
            __context__.SourceCodeLine = 290;
            switch ( MENU )
            
                { 
                case 1 : 
                    
                    {
                    __context__.SourceCodeLine = 293;
                    FSENDTOAPPLEDEVICE (  __context__ , "@showPage|8") ; 
                    break ; 
                    } 
                    
                case 2 : 
                    
                    {
                    __context__.SourceCodeLine = 295;
                    FSENDTOAPPLEDEVICE (  __context__ , "@showPage|8") ; 
                    break ; 
                    } 
                    
                case 3 : 
                    
                    {
                    __context__.SourceCodeLine = 297;
                    FSENDTOAPPLEDEVICE (  __context__ , "@showPage|8") ; 
                    break ; 
                    } 
                    
                case 4 : 
                    
                    {
                    __context__.SourceCodeLine = 299;
                    FSENDTOAPPLEDEVICE (  __context__ , "@showPage|8") ; 
                    break ; 
                    } 
                    
                } 
                
            
            }
            
        private void FAPPLEDEVICEINITPAGE (  SplusExecutionContext __context__, ushort MENU ) 
            { 
            
            __context__.SourceCodeLine = 305;
            switch ( MENU )
            
                { 
                case 1 : 
                    
                    {
                    __context__.SourceCodeLine = 309;
                    // Projection page: power Off/On (tags 21, 22), four source buttons (23 to 26),
                    // a link to the Blu-ray page (30) and the main volume block.
                    FSENDTOAPPLEDEVICE (  __context__ , "@initPage|3") ; 
                    __context__.SourceCodeLine = 310;
                    FSENDTOAPPLEDEVICE (  __context__ , "@tLabel|0|0|15|640|20|Projection") ; 
                    __context__.SourceCodeLine = 312;
                    FSENDTOAPPLEDEVICE (  __context__ , "@tLabel|0|0|100|640|20|Power") ; 
                    __context__.SourceCodeLine = 313;
                    MakeString ( _SplusNVRAM.COUT , "@cButton|{0:d}|210|130|100|80|Off|19|18", 21) ; 
                    __context__.SourceCodeLine = 313;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 314;
                    MakeString ( _SplusNVRAM.COUT , "@cButton|{0:d}|330|130|100|80|On|19|18", 22) ; 
                    __context__.SourceCodeLine = 314;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 316;
                    FSENDTOAPPLEDEVICE (  __context__ , "@tLabel|0|0|250|640|20|Source select") ; 
                    __context__.SourceCodeLine = 317;
                    // The "\r" in each label puts a carriage return between the two words of the
                    // button text.
                    MakeString ( _SplusNVRAM.COUT , "@cButton|{0:d}|90|280|100|80|Hdmi\rinput|19|18", 23) ; 
                    __context__.SourceCodeLine = 317;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 318;
                    MakeString ( _SplusNVRAM.COUT , "@cButton|{0:d}|210|280|100|80|Blu-ray\rplayer|19|18", 24) ; 
                    __context__.SourceCodeLine = 318;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 319;
                    MakeString ( _SplusNVRAM.COUT , "@cButton|{0:d}|330|280|100|80|Media\rplayer|19|18", 25) ; 
                    __context__.SourceCodeLine = 319;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 320;
                    MakeString ( _SplusNVRAM.COUT , "@cButton|{0:d}|450|280|100|80|Apple\rtv|19|18", 26) ; 
                    __context__.SourceCodeLine = 320;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 322;
                    // Tag 30 is handled in FAPPLEDEVICEPUSH, where it builds the Blu-ray control
                    // page.
                    MakeString ( _SplusNVRAM.COUT , "@cButton|{0:d}|130|360|380|40|Blu-ray controls>|34|34|2", 30) ; 
                    __context__.SourceCodeLine = 322;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 323;
                    MakeString ( _SplusNVRAM.COUT , "@showsTouchWhenHighlighted|{0:d}|0", 30) ; 
                    __context__.SourceCodeLine = 323;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 325;
                    // The volume block is added before the page is shown, so it appears in the
                    // same step as the rest of the page.
                    FSHOWMAINVOLUME (  __context__ ) ; 
                    __context__.SourceCodeLine = 326;
                    FAPPLEDEVICESHOWPAGE (  __context__ , (ushort)( 1 )) ; 
                    break ; 
                    } 
                    
                case 2 : 
                    
                    {
                    __context__.SourceCodeLine = 330;
                    // Microphone page: four rows, each with a label, down, mute and up buttons,
                    // and a level bar. The rows are 150 pixels apart.
                    FSENDTOAPPLEDEVICE (  __context__ , "@initPage|3") ; 
                    __context__.SourceCodeLine = 331;
                    FSENDTOAPPLEDEVICE (  __context__ , "@tLabel|0|0|15|640|20|Microphones") ; 
                    __context__.SourceCodeLine = 333;
                    // Radius 35 for the round level buttons. It is set back to 7 just before the
                    // page is shown.
                    FSENDTOAPPLEDEVICE (  __context__ , "@sCornerRadiusGlobal|35") ; 
                    __context__.SourceCodeLine = 336;
                    FSENDTOAPPLEDEVICE (  __context__ , "@tLabel|0|0|55|640|20|Volume wireless headset 1") ; 
                    __context__.SourceCodeLine = 338;
                    MakeString ( _SplusNVRAM.COUT , "@mButton|{0:d}|205|85|70|70|s|32|31", 41) ; 
                    __context__.SourceCodeLine = 338;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 339;
                    MakeString ( _SplusNVRAM.COUT , "@cButton|{0:d}|285|85|70|70|Mute|32|28", 42) ; 
                    __context__.SourceCodeLine = 339;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 340;
                    MakeString ( _SplusNVRAM.COUT , "@mButton|{0:d}|365|85|70|70|w|32|31", 43) ; 
                    __context__.SourceCodeLine = 340;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 342;
                    MakeString ( _SplusNVRAM.COUT , "@tFont|{0:d}|Guifx v2 Transports|36", 41) ; 
                    __context__.SourceCodeLine = 342;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 343;
                    MakeString ( _SplusNVRAM.COUT , "@tFont|{0:d}|Guifx v2 Transports|36", 43) ; 
                    __context__.SourceCodeLine = 343;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 345;
                    // Bar tags 1 to 4 start at NMICLEVEL_1 to NMICLEVEL_4. They match cases 1 to 4
                    // of the sLevel parser, so moving a bar writes the matching output.
                    MakeString ( _SplusNVRAM.COUT , "@pBargraph|{0:d}|150|152|340|40|h|0|100|{1:d}||", 1, NMICLEVEL_1  .Value) ; 
                    __context__.SourceCodeLine = 345;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 347;
                    // Buttons 41 and 43 step bar 1 down and up. The same pattern follows for rows
                    // 2 to 4: 44/46 with bar 2, 47/49 with bar 3 and 50/52 with bar 4.
                    MakeString ( _SplusNVRAM.COUT , "@aLevelControl|{0:d}|{1:d}|-1|20", 41, 1) ; 
                    __context__.SourceCodeLine = 347;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 348;
                    MakeString ( _SplusNVRAM.COUT , "@aLevelControl|{0:d}|{1:d}|1|20", 43, 1) ; 
                    __context__.SourceCodeLine = 348;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 351;
                    FSENDTOAPPLEDEVICE (  __context__ , "@tLabel|0|0|205|640|20|Volume wireless headset 2") ; 
                    __context__.SourceCodeLine = 353;
                    MakeString ( _SplusNVRAM.COUT , "@mButton|{0:d}|205|235|70|70|s|32|31", 44) ; 
                    __context__.SourceCodeLine = 353;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 354;
                    MakeString ( _SplusNVRAM.COUT , "@cButton|{0:d}|285|235|70|70|Mute|32|28", 45) ; 
                    __context__.SourceCodeLine = 354;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 355;
                    MakeString ( _SplusNVRAM.COUT , "@mButton|{0:d}|365|235|70|70|w|32|31", 46) ; 
                    __context__.SourceCodeLine = 355;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 357;
                    MakeString ( _SplusNVRAM.COUT , "@tFont|{0:d}|Guifx v2 Transports|36", 44) ; 
                    __context__.SourceCodeLine = 357;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 358;
                    MakeString ( _SplusNVRAM.COUT , "@tFont|{0:d}|Guifx v2 Transports|36", 46) ; 
                    __context__.SourceCodeLine = 358;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 360;
                    MakeString ( _SplusNVRAM.COUT , "@pBargraph|{0:d}|150|302|340|40|h|0|100|{1:d}||", 2, NMICLEVEL_2  .Value) ; 
                    __context__.SourceCodeLine = 360;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 362;
                    MakeString ( _SplusNVRAM.COUT , "@aLevelControl|{0:d}|{1:d}|-1|20", 44, 2) ; 
                    __context__.SourceCodeLine = 362;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 363;
                    MakeString ( _SplusNVRAM.COUT , "@aLevelControl|{0:d}|{1:d}|1|20", 46, 2) ; 
                    __context__.SourceCodeLine = 363;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 366;
                    FSENDTOAPPLEDEVICE (  __context__ , "@tLabel|0|0|355|640|20|Volume wireless handheld 1") ; 
                    __context__.SourceCodeLine = 368;
                    MakeString ( _SplusNVRAM.COUT , "@mButton|{0:d}|205|385|70|70|s|32|31", 47) ; 
                    __context__.SourceCodeLine = 368;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 369;
                    MakeString ( _SplusNVRAM.COUT , "@cButton|{0:d}|285|385|70|70|Mute|32|28", 48) ; 
                    __context__.SourceCodeLine = 369;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 370;
                    MakeString ( _SplusNVRAM.COUT , "@mButton|{0:d}|365|385|70|70|w|32|31", 49) ; 
                    __context__.SourceCodeLine = 370;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 372;
                    MakeString ( _SplusNVRAM.COUT , "@tFont|{0:d}|Guifx v2 Transports|36", 47) ; 
                    __context__.SourceCodeLine = 372;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 373;
                    MakeString ( _SplusNVRAM.COUT , "@tFont|{0:d}|Guifx v2 Transports|36", 49) ; 
                    __context__.SourceCodeLine = 373;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 375;
                    MakeString ( _SplusNVRAM.COUT , "@pBargraph|{0:d}|150|452|340|40|h|0|100|{1:d}||", 3, NMICLEVEL_3  .Value) ; 
                    __context__.SourceCodeLine = 375;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 377;
                    MakeString ( _SplusNVRAM.COUT , "@aLevelControl|{0:d}|{1:d}|-1|20", 47, 3) ; 
                    __context__.SourceCodeLine = 377;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 378;
                    MakeString ( _SplusNVRAM.COUT , "@aLevelControl|{0:d}|{1:d}|1|20", 49, 3) ; 
                    __context__.SourceCodeLine = 378;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 381;
                    FSENDTOAPPLEDEVICE (  __context__ , "@tLabel|0|0|505|640|20|Volume wireless handheld 2") ; 
                    __context__.SourceCodeLine = 383;
                    MakeString ( _SplusNVRAM.COUT , "@mButton|{0:d}|205|535|70|70|s|32|31", 50) ; 
                    __context__.SourceCodeLine = 383;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 384;
                    MakeString ( _SplusNVRAM.COUT , "@cButton|{0:d}|285|535|70|70|Mute|32|28", 51) ; 
                    __context__.SourceCodeLine = 384;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 385;
                    MakeString ( _SplusNVRAM.COUT , "@mButton|{0:d}|365|535|70|70|w|32|31", 52) ; 
                    __context__.SourceCodeLine = 385;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 387;
                    MakeString ( _SplusNVRAM.COUT , "@tFont|{0:d}|Guifx v2 Transports|36", 50) ; 
                    __context__.SourceCodeLine = 387;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 388;
                    MakeString ( _SplusNVRAM.COUT , "@tFont|{0:d}|Guifx v2 Transports|36", 52) ; 
                    __context__.SourceCodeLine = 388;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 390;
                    MakeString ( _SplusNVRAM.COUT , "@pBargraph|{0:d}|150|602|340|40|h|0|100|{1:d}||", 4, NMICLEVEL_4  .Value) ; 
                    __context__.SourceCodeLine = 390;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 392;
                    MakeString ( _SplusNVRAM.COUT , "@aLevelControl|{0:d}|{1:d}|-1|20", 50, 4) ; 
                    __context__.SourceCodeLine = 392;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 393;
                    MakeString ( _SplusNVRAM.COUT , "@aLevelControl|{0:d}|{1:d}|1|20", 52, 4) ; 
                    __context__.SourceCodeLine = 393;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 395;
                    MakeString ( _SplusNVRAM.COUT , "@sCornerRadiusGlobal|{0:d}", 7) ; 
                    __context__.SourceCodeLine = 395;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 396;
                    FAPPLEDEVICESHOWPAGE (  __context__ , (ushort)( 2 )) ; 
                    break ; 
                    } 
                    
                case 3 : 
                    
                    {
                    __context__.SourceCodeLine = 400;
                    // Lights page: for each zone a bar (tags 6, 7, 8) with an on/off switch (61,
                    // 62, 63), then the three preset buttons (64, 65, 66).
                    FSENDTOAPPLEDEVICE (  __context__ , "@initPage|3") ; 
                    __context__.SourceCodeLine = 401;
                    FSENDTOAPPLEDEVICE (  __context__ , "@tLabel|0|0|15|640|20|Lights") ; 
                    __context__.SourceCodeLine = 404;
                    FSENDTOAPPLEDEVICE (  __context__ , "@tLabel|0|0|75|640|20|Zone 1") ; 
                    __context__.SourceCodeLine = 405;
                    // Bar 6 starts at the current zone 1 level. Moving it returns "#sLevel|6|x",
                    // which writes NACTUALDIMMERLEVEL[1].
                    MakeString ( _SplusNVRAM.COUT , "@aBargraph|{0:d}|160|110|320|100|h|0|100|{1:d}|||", 6, NACTUALDIMMERLEVEL[ 1 ] .Value) ; 
                    __context__.SourceCodeLine = 405;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 406;
                    MakeString ( _SplusNVRAM.COUT , "@cBargraphColors|{0:d}|18", 6) ; 
                    __context__.SourceCodeLine = 406;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 407;
                    // The switch is created on when the zone level is non-zero. Example: level 0
                    // gives "@aSwitch|61|320|120|0|18", and level 1 or more gives the same command
                    // with 1.
                    if ( Functions.TestForTrue  ( ( NACTUALDIMMERLEVEL[ 1 ] .Value)  ) ) 
                        {
                        __context__.SourceCodeLine = 409;
                        MakeString ( _SplusNVRAM.COUT , "@aSwitch|{0:d}|320|120|1|18", 61) ; 
                        __context__.SourceCodeLine = 409;
                        FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                        }
                    
                    else 
                        {
                        __context__.SourceCodeLine = 413;
                        MakeString ( _SplusNVRAM.COUT , "@aSwitch|{0:d}|320|120|0|18", 61) ; 
                        __context__.SourceCodeLine = 413;
                        FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                        }
                    
                    __context__.SourceCodeLine = 417;
                    FSENDTOAPPLEDEVICE (  __context__ , "@tLabel|0|0|205|640|20|Zone 2") ; 
                    __context__.SourceCodeLine = 418;
                    MakeString ( _SplusNVRAM.COUT , "@aBargraph|{0:d}|160|240|320|100|h|0|100|{1:d}|||", 7, NACTUALDIMMERLEVEL[ 2 ] .Value) ; 
                    __context__.SourceCodeLine = 418;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 419;
                    MakeString ( _SplusNVRAM.COUT , "@cBargraphColors|{0:d}|18", 7) ; 
                    __context__.SourceCodeLine = 419;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 420;
                    if ( Functions.TestForTrue  ( ( NACTUALDIMMERLEVEL[ 2 ] .Value)  ) ) 
                        {
                        __context__.SourceCodeLine = 422;
                        MakeString ( _SplusNVRAM.COUT , "@aSwitch|{0:d}|320|250|1|18", 62) ; 
                        __context__.SourceCodeLine = 422;
                        FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                        }
                    
                    else 
                        {
                        __context__.SourceCodeLine = 426;
                        MakeString ( _SplusNVRAM.COUT , "@aSwitch|{0:d}|320|250|0|18", 62) ; 
                        __context__.SourceCodeLine = 426;
                        FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                        }
                    
                    __context__.SourceCodeLine = 430;
                    FSENDTOAPPLEDEVICE (  __context__ , "@tLabel|0|0|355|640|20|Zone 3") ; 
                    __context__.SourceCodeLine = 431;
                    MakeString ( _SplusNVRAM.COUT , "@aBargraph|{0:d}|160|390|320|100|h|0|100|{1:d}|||", 8, NACTUALDIMMERLEVEL[ 3 ] .Value) ; 
                    __context__.SourceCodeLine = 431;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 432;
                    MakeString ( _SplusNVRAM.COUT , "@cBargraphColors|{0:d}|18", 8) ; 
                    __context__.SourceCodeLine = 432;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 433;
                    if ( Functions.TestForTrue  ( ( NACTUALDIMMERLEVEL[ 3 ] .Value)  ) ) 
                        {
                        __context__.SourceCodeLine = 435;
                        MakeString ( _SplusNVRAM.COUT , "@aSwitch|{0:d}|320|400|1|18", 63) ; 
                        __context__.SourceCodeLine = 435;
                        FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                        }
                    
                    else 
                        {
                        __context__.SourceCodeLine = 439;
                        MakeString ( _SplusNVRAM.COUT , "@aSwitch|{0:d}|320|400|0|18", 63) ; 
                        __context__.SourceCodeLine = 439;
                        FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                        }
                    
                    __context__.SourceCodeLine = 442;
                    // Presets 64 to 66. A tap recalls a preset on release. Holding the button for
                    // three seconds stores the current levels through the LIGHTSWAIT callbacks.
                    FSENDTOAPPLEDEVICE (  __context__ , "@tLabel|0|0|510|640|20|Presets (hold to store)") ; 
                    __context__.SourceCodeLine = 443;
                    MakeString ( _SplusNVRAM.COUT , "@cButton|{0:d}|150|540|100|80|Preset\rmeeting|19|18", 64) ; 
                    __context__.SourceCodeLine = 443;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 444;
                    MakeString ( _SplusNVRAM.COUT , "@cButton|{0:d}|270|540|100|80|Preset\rprojection|19|18", 65) ; 
                    __context__.SourceCodeLine = 444;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 445;
                    MakeString ( _SplusNVRAM.COUT , "@cButton|{0:d}|390|540|100|80|Preset\rinformal|19|18", 66) ; 
                    __context__.SourceCodeLine = 445;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 447;
                    FAPPLEDEVICESHOWPAGE (  __context__ , (ushort)( 3 )) ; 
                    break ; 
                    } 
                    
                case 4 : 
                    
                    {
                    __context__.SourceCodeLine = 451;
                    // Options page: screen Down/Up (tags 90, 92), projector text labels (93, 94,
                    // 95) and a device charge bar.
                    FSENDTOAPPLEDEVICE (  __context__ , "@initPage|3") ; 
                    __context__.SourceCodeLine = 452;
                    FSENDTOAPPLEDEVICE (  __context__ , "@tLabel|0|0|15|640|20|Options") ; 
                    __context__.SourceCodeLine = 454;
                    FSENDTOAPPLEDEVICE (  __context__ , "@tLabel|0|0|100|640|20|Projection screen") ; 
                    __context__.SourceCodeLine = 455;
                    MakeString ( _SplusNVRAM.COUT , "@cButton|{0:d}|210|130|100|80|Down|19|18", 90) ; 
                    __context__.SourceCodeLine = 455;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 456;
                    MakeString ( _SplusNVRAM.COUT , "@cButton|{0:d}|330|130|100|80|Up|19|18", 92) ; 
                    __context__.SourceCodeLine = 456;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 458;
                    FSENDTOAPPLEDEVICE (  __context__ , "@tLabel|0|0|280|640|20|Projector info") ; 
                    __context__.SourceCodeLine = 460;
                    FSENDTOAPPLEDEVICE (  __context__ , "@tLabel|0|0|320|640|20|Lamp hours") ; 
                    __context__.SourceCodeLine = 461;
                    // An empty input is overwritten with "--" so the label is never blank. The
                    // input keeps "--" afterwards until a new value arrives.
                    if ( Functions.TestForTrue  ( ( Functions.Not( Functions.Length( CPROJECTORINFO_LAMPHOURS ) ))  ) ) 
                        {
                        __context__.SourceCodeLine = 462;
                        CPROJECTORINFO_LAMPHOURS  .UpdateValue ( "--"  ) ; 
                        }
                    
                    __context__.SourceCodeLine = 463;
                    // The value is inserted as text with "{1}" rather than "{1:d}", so whatever
                    // the string input holds is shown as it is.
                    MakeString ( _SplusNVRAM.COUT , "@tLabel|{0:d}|0|340|640|20|{1}|7", 93, CPROJECTORINFO_LAMPHOURS ) ; 
                    __context__.SourceCodeLine = 463;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 465;
                    if ( Functions.TestForTrue  ( ( Functions.Not( Functions.Length( CPROJECTORINFO_LAMPSTATUS ) ))  ) ) 
                        {
                        __context__.SourceCodeLine = 466;
                        CPROJECTORINFO_LAMPSTATUS  .UpdateValue ( "--"  ) ; 
                        }
                    
                    __context__.SourceCodeLine = 467;
                    FSENDTOAPPLEDEVICE (  __context__ , "@tLabel|0|0|380|640|20|Lamp status") ; 
                    __context__.SourceCodeLine = 468;
                    MakeString ( _SplusNVRAM.COUT , "@tLabel|{0:d}|0|400|640|20|{1}|7", 94, CPROJECTORINFO_LAMPSTATUS ) ; 
                    __context__.SourceCodeLine = 468;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 470;
                    if ( Functions.TestForTrue  ( ( Functions.Not( Functions.Length( CPROJECTORINFO_ERRORSTATUS ) ))  ) ) 
                        {
                        __context__.SourceCodeLine = 471;
                        CPROJECTORINFO_ERRORSTATUS  .UpdateValue ( "--"  ) ; 
                        }
                    
                    __context__.SourceCodeLine = 473;
                    FSENDTOAPPLEDEVICE (  __context__ , "@tLabel|0|0|440|640|20|Error status") ; 
                    __context__.SourceCodeLine = 474;
                    MakeString ( _SplusNVRAM.COUT , "@tLabel|{0:d}|0|460|640|20|{1}|7", 95, CPROJECTORINFO_ERRORSTATUS ) ; 
                    __context__.SourceCodeLine = 474;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 475;
                    // The page is shown before the charge label, bar 35001 (starting at 0) and
                    // button 35002 are sent, so those three items are added to a page already on
                    // screen.
                    FAPPLEDEVICESHOWPAGE (  __context__ , (ushort)( 4 )) ; 
                    __context__.SourceCodeLine = 478;
                    FSENDTOAPPLEDEVICE (  __context__ , "@tLabel|0|0|560|640|20|Device charge level and state|2") ; 
                    __context__.SourceCodeLine = 479;
                    MakeString ( _SplusNVRAM.COUT , "@pBargraph|{0:d}|150|573|340|40|h|0|100|0||", 35001) ; 
                    __context__.SourceCodeLine = 479;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 480;
                    MakeString ( _SplusNVRAM.COUT , "@cButton|{0:d}|310|585|20|20||34|charging_icon.png", 35002) ; 
                    __context__.SourceCodeLine = 480;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    break ; 
                    } 
                    
                } 
                
            
            }
            
        private void FSHOWBLURAYCONTROL (  SplusExecutionContext __context__ ) 
            { 
            
            __context__.SourceCodeLine = 487;
            FSENDTOAPPLEDEVICE (  __context__ , "@initPage|3") ; 
            __context__.SourceCodeLine = 488;
            FSENDTOAPPLEDEVICE (  __context__ , "@tLabel|0|0|15|640|20|Blu-ray controls") ; 
            __context__.SourceCodeLine = 489;
            // Radius 40 for the transport and pad buttons. It is set back to 7 before Menu and
            // Subtitle, so those two use the smaller radius.
            FSENDTOAPPLEDEVICE (  __context__ , "@sCornerRadiusGlobal|40") ; 
            __context__.SourceCodeLine = 491;
            // In the format string "{{" and "}}" are escaped braces, so these two buttons are
            // labelled with a single "{" and a single "}".
            MakeString ( _SplusNVRAM.COUT , "@cButton|{0:d}|10|90|80|80|{{|19|18", 76) ; 
            __context__.SourceCodeLine = 491;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 492;
            MakeString ( _SplusNVRAM.COUT , "@cButton|{0:d}|100|90|80|80|5|19|18", 74) ; 
            __context__.SourceCodeLine = 492;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 493;
            MakeString ( _SplusNVRAM.COUT , "@cButton|{0:d}|190|90|80|80|3|19|18", 72) ; 
            __context__.SourceCodeLine = 493;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 494;
            MakeString ( _SplusNVRAM.COUT , "@cButton|{0:d}|280|90|80|80|1|19|18", 71) ; 
            __context__.SourceCodeLine = 494;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 495;
            MakeString ( _SplusNVRAM.COUT , "@cButton|{0:d}|370|90|80|80|2|19|18", 73) ; 
            __context__.SourceCodeLine = 495;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 496;
            MakeString ( _SplusNVRAM.COUT , "@cButton|{0:d}|460|90|80|80|6|19|18", 75) ; 
            __context__.SourceCodeLine = 496;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 497;
            MakeString ( _SplusNVRAM.COUT , "@cButton|{0:d}|550|90|80|80|}}|19|18", 77) ; 
            __context__.SourceCodeLine = 497;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 498;
            MakeString ( _SplusNVRAM.COUT , "@cButton|{0:d}|280|205|80|80|w|19|18", 78) ; 
            __context__.SourceCodeLine = 498;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 499;
            MakeString ( _SplusNVRAM.COUT , "@cButton|{0:d}|190|295|80|80|a|19|18", 81) ; 
            __context__.SourceCodeLine = 499;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 500;
            MakeString ( _SplusNVRAM.COUT , "@cButton|{0:d}|280|295|80|80|Ok|19|18", 82) ; 
            __context__.SourceCodeLine = 500;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 501;
            MakeString ( _SplusNVRAM.COUT , "@cButton|{0:d}|370|295|80|80|d|19|18", 79) ; 
            __context__.SourceCodeLine = 501;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 502;
            MakeString ( _SplusNVRAM.COUT , "@cButton|{0:d}|280|385|80|80|s|19|18", 80) ; 
            __context__.SourceCodeLine = 502;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 504;
            // The single-character labels of tags 71 to 81 get this font. OK, Menu and Subtitle
            // (82, 83, 84) keep the default font.
            MakeString ( _SplusNVRAM.COUT , "@tFont|{0:d}|Guifx v2 Transports|36", 76) ; 
            __context__.SourceCodeLine = 504;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 505;
            MakeString ( _SplusNVRAM.COUT , "@tFont|{0:d}|Guifx v2 Transports|36", 74) ; 
            __context__.SourceCodeLine = 505;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 506;
            MakeString ( _SplusNVRAM.COUT , "@tFont|{0:d}|Guifx v2 Transports|36", 72) ; 
            __context__.SourceCodeLine = 506;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 507;
            MakeString ( _SplusNVRAM.COUT , "@tFont|{0:d}|Guifx v2 Transports|36", 71) ; 
            __context__.SourceCodeLine = 507;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 508;
            MakeString ( _SplusNVRAM.COUT , "@tFont|{0:d}|Guifx v2 Transports|36", 73) ; 
            __context__.SourceCodeLine = 508;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 509;
            MakeString ( _SplusNVRAM.COUT , "@tFont|{0:d}|Guifx v2 Transports|36", 75) ; 
            __context__.SourceCodeLine = 509;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 510;
            MakeString ( _SplusNVRAM.COUT , "@tFont|{0:d}|Guifx v2 Transports|36", 77) ; 
            __context__.SourceCodeLine = 510;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 511;
            MakeString ( _SplusNVRAM.COUT , "@tFont|{0:d}|Guifx v2 Transports|36", 78) ; 
            __context__.SourceCodeLine = 511;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 512;
            MakeString ( _SplusNVRAM.COUT , "@tFont|{0:d}|Guifx v2 Transports|36", 81) ; 
            __context__.SourceCodeLine = 512;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 513;
            MakeString ( _SplusNVRAM.COUT , "@tFont|{0:d}|Guifx v2 Transports|36", 79) ; 
            __context__.SourceCodeLine = 513;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 514;
            MakeString ( _SplusNVRAM.COUT , "@tFont|{0:d}|Guifx v2 Transports|36", 80) ; 
            __context__.SourceCodeLine = 514;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 515;
            MakeString ( _SplusNVRAM.COUT , "@sCornerRadiusGlobal|{0:d}", 7) ; 
            __context__.SourceCodeLine = 515;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 517;
            MakeString ( _SplusNVRAM.COUT , "@cButton|{0:d}|50|295|120|80|Menu|19|18", 83) ; 
            __context__.SourceCodeLine = 517;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 518;
            MakeString ( _SplusNVRAM.COUT , "@cButton|{0:d}|470|295|120|80|Subtitle|19|18", 84) ; 
            __context__.SourceCodeLine = 518;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 520;
            // The volume block sets the radius to 35 and then back to 7, so the global radius is 7
            // when the page is shown.
            FSHOWMAINVOLUME (  __context__ ) ; 
            __context__.SourceCodeLine = 521;
            FSENDTOAPPLEDEVICE (  __context__ , "@showPage|1") ; 
            
            
            }
            
        /// <summary>
        /// Runs a start (FUNC 1) or a shutdown (FUNC 0). Both first replace the view with a splash
        /// page: the logo image and bar 9 at 0. Each then schedules waits that animate the bar,
        /// swap the menu and remove the splash page. Any other FUNC shows the splash page and
        /// schedules nothing.
        /// </summary>
        private void FPOWERCONTROL (  SplusExecutionContext __context__, ushort FUNC ) 
            { 
            
            __context__.SourceCodeLine = 526;
            // Closes any open alert view first. This is how the shutdown question disappears when
            // FPOWERCONTROL(0) is called from its answer.
            FSENDTOAPPLEDEVICE (  __context__ , "@aView|0") ; 
            __context__.SourceCodeLine = 527;
            FSENDTOAPPLEDEVICE (  __context__ , "@initPage|3") ; 
            __context__.SourceCodeLine = 528;
            FSENDTOAPPLEDEVICE (  __context__ , "@sImage|0|0|0|640|640|CustomerLogo.png") ; 
            __context__.SourceCodeLine = 530;
            MakeString ( _SplusNVRAM.COUT , "@pBargraph|{0:d}|100|550|420|20|h|0|100|0||", 9) ; 
            __context__.SourceCodeLine = 530;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 532;
            FSENDTOAPPLEDEVICE (  __context__ , "@showPage|8") ; 
            __context__.SourceCodeLine = 533;
            // The old menu is cleared. The new menu is sent only two seconds later by wait
            // callback 1 or 4.
            FSENDTOAPPLEDEVICE (  __context__ , "@clearUpdatedMenu") ; 
            __context__.SourceCodeLine = 535;
            switch ( FUNC )
            
                { 
                case 1 : 
                    
                    {
                    __context__.SourceCodeLine = 539;
                    // Wait times count hundredths of a second. At 1 s bar 9 is set to 100, at 2 s
                    // the new menu is sent and at 2.5 s the splash page is removed.
                    CreateWait ( "__SPLS_TMPVAR__WAITLABEL_0__" , 100 , __SPLS_TMPVAR__WAITLABEL_0___Callback ) ;
                    __context__.SourceCodeLine = 544;
                    // The status text goes into label tag 7 above the bar.
                    MakeString ( _SplusNVRAM.COUT , "@tLabel|{0:d}|0|530|640|20|AV System starting", 7) ; 
                    __context__.SourceCodeLine = 544;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 545;
                    FSENDTOAPPLEDEVICE (  __context__ , "@pSound|Start.wav") ; 
                    __context__.SourceCodeLine = 547;
                    // The power flag is set at once on start. A client connecting during the start
                    // sequence therefore already gets the full menu.
                    _SplusNVRAM.NSYSTEMPOWER = (ushort) ( 1 ) ; 
                    __context__.SourceCodeLine = 548;
                    // Default levels on every start: 90 for all four microphones and 40 for the
                    // main volume. The bars built later start from these values.
                    NMICLEVEL_1  .Value = (ushort) ( 90 ) ; 
                    __context__.SourceCodeLine = 549;
                    NMICLEVEL_2  .Value = (ushort) ( 90 ) ; 
                    __context__.SourceCodeLine = 550;
                    NMICLEVEL_3  .Value = (ushort) ( 90 ) ; 
                    __context__.SourceCodeLine = 551;
                    NMICLEVEL_4  .Value = (ushort) ( 90 ) ; 
                    __context__.SourceCodeLine = 552;
                    NMAINLEVEL  .Value = (ushort) ( 40 ) ; 
                    __context__.SourceCodeLine = 554;
                    CreateWait ( "__SPLS_TMPVAR__WAITLABEL_1__" , 200 , __SPLS_TMPVAR__WAITLABEL_1___Callback ) ;
                    __context__.SourceCodeLine = 556;
                    CreateWait ( "__SPLS_TMPVAR__WAITLABEL_2__" , 250 , __SPLS_TMPVAR__WAITLABEL_2___Callback ) ;
                    break ; 
                    } 
                    
                case 0 : 
                    
                    {
                    __context__.SourceCodeLine = 561;
                    // Pulses BTNAPPLEDEVICE[6] for half a second. This is the same output that a
                    // push of device tag 6 raises.
                    Functions.Pulse ( 50, BTNAPPLEDEVICE [ 6] ) ; 
                    __context__.SourceCodeLine = 562;
                    // The power flag is cleared only one second into the shutdown, in wait
                    // callback 3. A client connecting before then still gets the five-item menu.
                    CreateWait ( "__SPLS_TMPVAR__WAITLABEL_3__" , 100 , __SPLS_TMPVAR__WAITLABEL_3___Callback ) ;
                    __context__.SourceCodeLine = 568;
                    FSENDTOAPPLEDEVICE (  __context__ , "@pSound|Quit.wav") ; 
                    __context__.SourceCodeLine = 569;
                    MakeString ( _SplusNVRAM.COUT , "@tLabel|{0:d}|0|530|640|20|AV System shutting down", 7) ; 
                    __context__.SourceCodeLine = 569;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 571;
                    // At 2 s the single Start item (tag 10) is sent, and at 2.5 s the splash page
                    // is removed.
                    CreateWait ( "__SPLS_TMPVAR__WAITLABEL_4__" , 200 , __SPLS_TMPVAR__WAITLABEL_4___Callback ) ;
                    __context__.SourceCodeLine = 576;
                    CreateWait ( "__SPLS_TMPVAR__WAITLABEL_5__" , 250 , __SPLS_TMPVAR__WAITLABEL_5___Callback ) ;
                    break ; 
                    } 
                    
                } 
                
            
            }
            
        /// <summary>
        /// Wait callbacks start their own execution context and remove their wait from the pending
        /// list before doing the work. Any exception goes to ObjectCatchHandler, so a failure here
        /// does not escape the callback.
        /// </summary>
        public void __SPLS_TMPVAR__WAITLABEL_0___CallbackFn( object stateInfo )
    
            {
            try
            {
            Wait __LocalWait__ = (Wait)stateInfo;
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
            __LocalWait__.RemoveFromList();
            
            
            __context__.SourceCodeLine = 541;
            // One second into a start, bar 9 is set to 100.
            MakeString ( _SplusNVRAM.COUT , "@sLevel|{0:d}|100|0.7", 9) ; 
            __context__.SourceCodeLine = 541;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(); }
            
            }
            
        public void __SPLS_TMPVAR__WAITLABEL_1___CallbackFn( object stateInfo )
    
            {
            try
            {
            Wait __LocalWait__ = (Wait)stateInfo;
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
            __LocalWait__.RemoveFromList();
            
            
            __context__.SourceCodeLine = 555;
            // Two seconds into a start, the five-item menu is sent. The device answers with
            // "#menuItemsAdded", which makes the parser send the item texts.
            FSENDTOAPPLEDEVICE (  __context__ , "@initUpdatedMenu|1-icon.913|2-icon.603|3-icon.513|4-icon.917|5-icon.505") ; 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(); }
            
            }
            
        public void __SPLS_TMPVAR__WAITLABEL_2___CallbackFn( object stateInfo )
    
            {
            try
            {
            Wait __LocalWait__ = (Wait)stateInfo;
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
            __LocalWait__.RemoveFromList();
            
            
            __context__.SourceCodeLine = 557;
            // At 2.5 s the splash page added by FPOWERCONTROL is removed.
            FSENDTOAPPLEDEVICE (  __context__ , "@removePage") ; 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(); }
            
            }
            
        public void __SPLS_TMPVAR__WAITLABEL_3___CallbackFn( object stateInfo )
    
            {
            try
            {
            Wait __LocalWait__ = (Wait)stateInfo;
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
            __LocalWait__.RemoveFromList();
            
            
            __context__.SourceCodeLine = 564;
            // One second into a shutdown the power flag is cleared and bar 9 is set to 100.
            _SplusNVRAM.NSYSTEMPOWER = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 565;
            MakeString ( _SplusNVRAM.COUT , "@sLevel|{0:d}|100|0.7", 9) ; 
            __context__.SourceCodeLine = 565;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(); }
            
            }
            
        public void __SPLS_TMPVAR__WAITLABEL_4___CallbackFn( object stateInfo )
    
            {
            try
            {
            Wait __LocalWait__ = (Wait)stateInfo;
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
            __LocalWait__.RemoveFromList();
            
            
            __context__.SourceCodeLine = 573;
            // Two seconds into a shutdown only menu item 10 is offered. "#menuItemsAdded" later
            // labels it "Start", and pushing it calls FPOWERCONTROL(1).
            MakeString ( _SplusNVRAM.COUT , "@initUpdatedMenu|{0:d}-icon.503", 10) ; 
            __context__.SourceCodeLine = 573;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(); }
            
            }
            
        public void __SPLS_TMPVAR__WAITLABEL_5___CallbackFn( object stateInfo )
    
            {
            try
            {
            Wait __LocalWait__ = (Wait)stateInfo;
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
            __LocalWait__.RemoveFromList();
            
            
            __context__.SourceCodeLine = 577;
            // At 2.5 s the shutdown splash page is removed.
            FSENDTOAPPLEDEVICE (  __context__ , "@removePage") ; 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(); }
            
            }
            
        /// <summary>
        /// Sends the three zone levels to bars 6, 7 and 8 after code, rather than the user, has
        /// changed NACTUALDIMMERLEVEL. All three bars are sent even when only one zone changed.
        /// </summary>
        private void FUPDATELIGHTSLEVELS (  SplusExecutionContext __context__, ushort LEVEL_1, ushort LEVEL_2, ushort LEVEL_3 ) 
            { 
            
            __context__.SourceCodeLine = 584;
            MakeString ( _SplusNVRAM.COUT , "@sLevel|{0:d}|{1:d}|0.3", 6, LEVEL_1) ; 
            __context__.SourceCodeLine = 584;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 585;
            MakeString ( _SplusNVRAM.COUT , "@sLevel|{0:d}|{1:d}|0.3", 7, LEVEL_2) ; 
            __context__.SourceCodeLine = 585;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            __context__.SourceCodeLine = 586;
            MakeString ( _SplusNVRAM.COUT , "@sLevel|{0:d}|{1:d}|0.3", 8, LEVEL_3) ; 
            __context__.SourceCodeLine = 586;
            FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
            
            
            }
            
        private void FUPDATELIGHTSSWITCH (  SplusExecutionContext __context__, ushort LEVEL, ushort VALUE ) 
            { 
            ushort TMP = 0;
            
            
            __context__.SourceCodeLine = 592;
            switch ( LEVEL )
            
                { 
                case 1 : 
                    
                    {
                    __context__.SourceCodeLine = 596;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt( VALUE == 0 ))  ) ) 
                        {
                        __context__.SourceCodeLine = 597;
                        TMP = (ushort) ( 0 ) ; 
                        }
                    
                    else 
                        {
                        __context__.SourceCodeLine = 599;
                        TMP = (ushort) ( 1 ) ; 
                        }
                    
                    __context__.SourceCodeLine = 600;
                    MakeString ( _SplusNVRAM.COUT , "@sSwitch|{0:d}|{1:d}", 61, TMP) ; 
                    __context__.SourceCodeLine = 600;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    break ; 
                    } 
                    
                case 2 : 
                    
                    {
                    __context__.SourceCodeLine = 604;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt( VALUE == 0 ))  ) ) 
                        {
                        __context__.SourceCodeLine = 605;
                        TMP = (ushort) ( 0 ) ; 
                        }
                    
                    else 
                        {
                        __context__.SourceCodeLine = 607;
                        TMP = (ushort) ( 1 ) ; 
                        }
                    
                    __context__.SourceCodeLine = 608;
                    MakeString ( _SplusNVRAM.COUT , "@sSwitch|{0:d}|{1:d}", 62, TMP) ; 
                    __context__.SourceCodeLine = 608;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    break ; 
                    } 
                    
                case 3 : 
                    
                    {
                    __context__.SourceCodeLine = 612;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt( VALUE == 0 ))  ) ) 
                        {
                        __context__.SourceCodeLine = 613;
                        TMP = (ushort) ( 0 ) ; 
                        }
                    
                    else 
                        {
                        __context__.SourceCodeLine = 615;
                        TMP = (ushort) ( 1 ) ; 
                        }
                    
                    __context__.SourceCodeLine = 616;
                    MakeString ( _SplusNVRAM.COUT , "@sSwitch|{0:d}|{1:d}", 63, TMP) ; 
                    __context__.SourceCodeLine = 616;
                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    break ; 
                    } 
                    
                } 
                
            
            }
            
        /// <summary>
        /// Handles a tag push from the device. Tags 1 to 4 build their page, 5 asks whether to shut
        /// down, 10 starts the system, 30 opens the Blu-ray page and 64 to 66 begin a preset hold.
        /// Every push, including tags with no case, ends with a feedback refresh.
        /// </summary>
        private void FAPPLEDEVICEPUSH (  SplusExecutionContext __context__, ushort INPUT ) 
            { 
            CrestronString CVIEW;
            // The shutdown question is built in this local string rather than in COUT.
            CVIEW  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 1024, this );
            
            
            __context__.SourceCodeLine = 625;
            switch ( INPUT )
            
                { 
                case 1 : 
                    
                    {
                    __context__.SourceCodeLine = 628;
                    FAPPLEDEVICEINITPAGE (  __context__ , (ushort)( 1 )) ; 
                    break ; 
                    } 
                    
                case 2 : 
                    
                    {
                    __context__.SourceCodeLine = 630;
                    FAPPLEDEVICEINITPAGE (  __context__ , (ushort)( 2 )) ; 
                    break ; 
                    } 
                    
                case 3 : 
                    
                    {
                    __context__.SourceCodeLine = 632;
                    FAPPLEDEVICEINITPAGE (  __context__ , (ushort)( 3 )) ; 
                    break ; 
                    } 
                    
                case 4 : 
                    
                    {
                    __context__.SourceCodeLine = 634;
                    FAPPLEDEVICEINITPAGE (  __context__ , (ushort)( 4 )) ; 
                    break ; 
                    } 
                    
                case 5 : 
                    
                    {
                    __context__.SourceCodeLine = 638;
                    // Opens an alert view with tag 1 and two answers. Its reply arrives as
                    // "#aViewSelected|tag=1|..." and is handled in FPARSEAPPLEDEVICEINCOMING.
                    MakeString ( CVIEW , "@aView|{0:d}|Shutdown AV system?||Cancel|Shutdown", 1) ; 
                    __context__.SourceCodeLine = 638;
                    FSENDTOAPPLEDEVICE (  __context__ , CVIEW) ; 
                    break ; 
                    } 
                    
                case 10 : 
                    
                    {
                    __context__.SourceCodeLine = 642;
                    FPOWERCONTROL (  __context__ , (ushort)( 1 )) ; 
                    break ; 
                    } 
                    
                case 30 : 
                    
                    {
                    __context__.SourceCodeLine = 645;
                    FSHOWBLURAYCONTROL (  __context__ ) ; 
                    break ; 
                    } 
                    
                case 64 : 
                    
                    {
                    __context__.SourceCodeLine = 649;
                    // Starts a three-second wait. If the button is still held when it ends,
                    // LIGHTSWAIT_1_CallbackFn stores the current levels as preset 1. A release
                    // before then cancels it in FAPPLEDEVICERELEASE.
                    CreateWait ( "LIGHTSWAIT_1" , 300 , LIGHTSWAIT_1_Callback ) ;
                    break ; 
                    } 
                    
                case 65 : 
                    
                    {
                    __context__.SourceCodeLine = 659;
                    CreateWait ( "LIGHTSWAIT_2" , 300 , LIGHTSWAIT_2_Callback ) ;
                    break ; 
                    } 
                    
                case 66 : 
                    
                    {
                    __context__.SourceCodeLine = 669;
                    CreateWait ( "LIGHTSWAIT_3" , 300 , LIGHTSWAIT_3_Callback ) ;
                    break ; 
                    } 
                    
                } 
                
            __context__.SourceCodeLine = 678;
            FUPDATEFEEDBACK (  __context__ ) ; 
            
            
            }
            
        /// <summary>
        /// Stores the current three zone levels as preset 1 and plays a confirmation sound.
        /// Example: zones 40, 60, 0 give NLIGHTSPRESET[1,1..3] = 40, 60, 0. Tag 64 then lights on
        /// the next FUPDATEFEEDBACK, because the levels now equal the preset.
        /// </summary>
        public void LIGHTSWAIT_1_CallbackFn( object stateInfo )
    
            {
            try
            {
            Wait __LocalWait__ = (Wait)stateInfo;
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
            __LocalWait__.RemoveFromList();
            
            
            __context__.SourceCodeLine = 651;
            FSENDTOAPPLEDEVICE (  __context__ , "@pSound|PresetStored.wav") ; 
            __context__.SourceCodeLine = 652;
            _SplusNVRAM.NLIGHTSPRESET [ 1, 1 ]  = (ushort) ( NACTUALDIMMERLEVEL[ 1 ] .Value ) ; 
            __context__.SourceCodeLine = 653;
            _SplusNVRAM.NLIGHTSPRESET [ 1, 2 ]  = (ushort) ( NACTUALDIMMERLEVEL[ 2 ] .Value ) ; 
            __context__.SourceCodeLine = 654;
            _SplusNVRAM.NLIGHTSPRESET [ 1, 3 ]  = (ushort) ( NACTUALDIMMERLEVEL[ 3 ] .Value ) ; 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(); }
            
            }
            
        /// <summary>
        /// Same as the preset 1 callback, but stores into row 2 (tag 65).
        /// </summary>
        public void LIGHTSWAIT_2_CallbackFn( object stateInfo )
    
            {
            try
            {
            Wait __LocalWait__ = (Wait)stateInfo;
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
            __LocalWait__.RemoveFromList();
            
            
            __context__.SourceCodeLine = 661;
            FSENDTOAPPLEDEVICE (  __context__ , "@pSound|PresetStored.wav") ; 
            __context__.SourceCodeLine = 662;
            _SplusNVRAM.NLIGHTSPRESET [ 2, 1 ]  = (ushort) ( NACTUALDIMMERLEVEL[ 1 ] .Value ) ; 
            __context__.SourceCodeLine = 663;
            _SplusNVRAM.NLIGHTSPRESET [ 2, 2 ]  = (ushort) ( NACTUALDIMMERLEVEL[ 2 ] .Value ) ; 
            __context__.SourceCodeLine = 664;
            _SplusNVRAM.NLIGHTSPRESET [ 2, 3 ]  = (ushort) ( NACTUALDIMMERLEVEL[ 3 ] .Value ) ; 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(); }
            
            }
            
        /// <summary>
        /// Same as the preset 1 callback, but stores into row 3 (tag 66).
        /// </summary>
        public void LIGHTSWAIT_3_CallbackFn( object stateInfo )
    
            {
            try
            {
            Wait __LocalWait__ = (Wait)stateInfo;
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
            __LocalWait__.RemoveFromList();
            
            
            __context__.SourceCodeLine = 671;
            FSENDTOAPPLEDEVICE (  __context__ , "@pSound|PresetStored.wav") ; 
            __context__.SourceCodeLine = 672;
            _SplusNVRAM.NLIGHTSPRESET [ 3, 1 ]  = (ushort) ( NACTUALDIMMERLEVEL[ 1 ] .Value ) ; 
            __context__.SourceCodeLine = 673;
            _SplusNVRAM.NLIGHTSPRESET [ 3, 2 ]  = (ushort) ( NACTUALDIMMERLEVEL[ 2 ] .Value ) ; 
            __context__.SourceCodeLine = 674;
            _SplusNVRAM.NLIGHTSPRESET [ 3, 3 ]  = (ushort) ( NACTUALDIMMERLEVEL[ 3 ] .Value ) ; 
            __context__.SourceCodeLine = 674;
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(); }
            
            }
            
        /// <summary>
        /// Ends a preset press: it cancels the hold wait, copies the preset into the zone levels
        /// and sends them to the bars. A short tap recalls the preset. After a three-second hold
        /// the wait has already stored the current levels, so the recall writes back the same
        /// values and nothing moves. Release of any other tag only refreshes feedback.
        /// </summary>
        private void FAPPLEDEVICERELEASE (  SplusExecutionContext __context__, ushort INPUT ) 
            { 
            
            __context__.SourceCodeLine = 683;
            switch ( INPUT )
            
                { 
                case 64 : 
                    
                    {
                    __context__.SourceCodeLine = 687;
                    CancelWait( "LIGHTSWAIT_1") ; 
                    __context__.SourceCodeLine = 688;
                    NACTUALDIMMERLEVEL[ 1 ]  .Value = (ushort) ( _SplusNVRAM.NLIGHTSPRESET[ 1, 1 ] ) ; 
                    __context__.SourceCodeLine = 689;
                    NACTUALDIMMERLEVEL[ 2 ]  .Value = (ushort) ( _SplusNVRAM.NLIGHTSPRESET[ 1, 2 ] ) ; 
                    __context__.SourceCodeLine = 690;
                    NACTUALDIMMERLEVEL[ 3 ]  .Value = (ushort) ( _SplusNVRAM.NLIGHTSPRESET[ 1, 3 ] ) ; 
                    __context__.SourceCodeLine = 691;
                    // The bars are sent because the levels changed here in code; the device would
                    // otherwise keep showing the old values.
                    FUPDATELIGHTSLEVELS (  __context__ , (ushort)( NACTUALDIMMERLEVEL[ 1 ] .Value ), (ushort)( NACTUALDIMMERLEVEL[ 2 ] .Value ), (ushort)( NACTUALDIMMERLEVEL[ 3 ] .Value )) ; 
                    break ; 
                    } 
                    
                case 65 : 
                    
                    {
                    __context__.SourceCodeLine = 695;
                    CancelWait( "LIGHTSWAIT_2") ; 
                    __context__.SourceCodeLine = 696;
                    NACTUALDIMMERLEVEL[ 1 ]  .Value = (ushort) ( _SplusNVRAM.NLIGHTSPRESET[ 2, 1 ] ) ; 
                    __context__.SourceCodeLine = 697;
                    NACTUALDIMMERLEVEL[ 2 ]  .Value = (ushort) ( _SplusNVRAM.NLIGHTSPRESET[ 2, 2 ] ) ; 
                    __context__.SourceCodeLine = 698;
                    NACTUALDIMMERLEVEL[ 3 ]  .Value = (ushort) ( _SplusNVRAM.NLIGHTSPRESET[ 2, 3 ] ) ; 
                    __context__.SourceCodeLine = 699;
                    FUPDATELIGHTSLEVELS (  __context__ , (ushort)( NACTUALDIMMERLEVEL[ 1 ] .Value ), (ushort)( NACTUALDIMMERLEVEL[ 2 ] .Value ), (ushort)( NACTUALDIMMERLEVEL[ 3 ] .Value )) ; 
                    break ; 
                    } 
                    
                case 66 : 
                    
                    {
                    __context__.SourceCodeLine = 703;
                    CancelWait( "LIGHTSWAIT_3") ; 
                    __context__.SourceCodeLine = 704;
                    NACTUALDIMMERLEVEL[ 1 ]  .Value = (ushort) ( _SplusNVRAM.NLIGHTSPRESET[ 3, 1 ] ) ; 
                    __context__.SourceCodeLine = 705;
                    NACTUALDIMMERLEVEL[ 2 ]  .Value = (ushort) ( _SplusNVRAM.NLIGHTSPRESET[ 3, 2 ] ) ; 
                    __context__.SourceCodeLine = 706;
                    NACTUALDIMMERLEVEL[ 3 ]  .Value = (ushort) ( _SplusNVRAM.NLIGHTSPRESET[ 3, 3 ] ) ; 
                    __context__.SourceCodeLine = 707;
                    FUPDATELIGHTSLEVELS (  __context__ , (ushort)( NACTUALDIMMERLEVEL[ 1 ] .Value ), (ushort)( NACTUALDIMMERLEVEL[ 2 ] .Value ), (ushort)( NACTUALDIMMERLEVEL[ 3 ] .Value )) ; 
                    break ; 
                    } 
                    
                } 
                
            __context__.SourceCodeLine = 710;
            FUPDATEFEEDBACK (  __context__ ) ; 
            
            
            }
            
        /// <summary>
        /// Decodes one message from the device by looking for each known marker in turn: push,
        /// release, level, switch, alert answer and menu-added. Only the first marker found is
        /// handled. Remove takes everything up to and including the marker out of RXCOMMAND, so the
        /// fields that follow can be read with Atoi.
        /// </summary>
        private void FPARSEAPPLEDEVICEINCOMING (  SplusExecutionContext __context__, CrestronString RXCOMMAND ) 
            { 
            CrestronString TMP;
            ushort TAGID = 0;
            ushort MENU = 0;
            ushort LVL = 0;
            ushort ARG = 0;
            ushort BINDEX = 0;
            
            TMP  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 4096, this );
            
            
            __context__.SourceCodeLine = 722;
            if ( Functions.TestForTrue  ( ( Functions.Find( "#tPush|" , RXCOMMAND ))  ) ) 
                {
                __context__.SourceCodeLine = 724;
                TMP  .UpdateValue ( Functions.Remove ( "#tPush|" , RXCOMMAND )  ) ; 
                __context__.SourceCodeLine = 725;
                // Atoi reads the first number in what is left. Example: "#tPush|64!" leaves "64!",
                // which gives TAGID 64.
                TAGID = (ushort) ( Functions.Atoi( RXCOMMAND ) ) ; 
                __context__.SourceCodeLine = 726;
                // The range check keeps the BTNAPPLEDEVICE index within its 255 elements.
                // Out-of-range tags, including 0 when no number was found, are still passed to
                // FAPPLEDEVICEPUSH, which has no case for them and only refreshes feedback.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt( (TAGID >= 1) && (TAGID <= 255) ))  ) ) 
                    {
                    BTNAPPLEDEVICE [ TAGID]  .Value = (ushort) ( 1 ) ; 
                    }
                __context__.SourceCodeLine = 727;
                FAPPLEDEVICEPUSH (  __context__ , (ushort)( TAGID )) ; 
                }
            
            else 
                {
                __context__.SourceCodeLine = 730;
                if ( Functions.TestForTrue  ( ( Functions.Find( "#tRelease|" , RXCOMMAND ))  ) ) 
                    {
                    __context__.SourceCodeLine = 732;
                    TMP  .UpdateValue ( Functions.Remove ( "#tRelease|" , RXCOMMAND )  ) ; 
                    __context__.SourceCodeLine = 733;
                    // Release is parsed the same way. Example: "#tRelease|65!" gives 65, drops
                    // BTNAPPLEDEVICE[65] and recalls or finishes preset 2.
                    TAGID = (ushort) ( Functions.Atoi( RXCOMMAND ) ) ; 
                    __context__.SourceCodeLine = 734;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt( (TAGID >= 1) && (TAGID <= 255) ))  ) ) 
                        {
                        BTNAPPLEDEVICE [ TAGID]  .Value = (ushort) ( 0 ) ; 
                        }
                    __context__.SourceCodeLine = 735;
                    FAPPLEDEVICERELEASE (  __context__ , (ushort)( TAGID )) ; 
                    }
                
                else 
                    {
                    __context__.SourceCodeLine = 738;
                    if ( Functions.TestForTrue  ( ( Functions.Find( "#sLevel|" , RXCOMMAND ))  ) ) 
                        {
                        __context__.SourceCodeLine = 740;
                        TMP  .UpdateValue ( Functions.Remove ( "#sLevel|" , RXCOMMAND )  ) ; 
                        __context__.SourceCodeLine = 741;
                        // The second Remove splits the tag from the level. Example:
                        // "#sLevel|6|40!" leaves TMP "6|" and RXCOMMAND "40!", which give TAGID 6
                        // and LVL 40, so NACTUALDIMMERLEVEL[1] becomes 40.
                        TMP  .UpdateValue ( Functions.Remove ( "|" , RXCOMMAND )  ) ; 
                        __context__.SourceCodeLine = 742;
                        TAGID = (ushort) ( Functions.Atoi( TMP ) ) ; 
                        __context__.SourceCodeLine = 743;
                        LVL = (ushort) ( Functions.Atoi( RXCOMMAND ) ) ; 
                        __context__.SourceCodeLine = 745;
                        // Bars 1 to 4 are the microphones, 5 the main volume and 6 to 8 the light
                        // zones. Other tags change no output, but feedback is still refreshed.
                        switch ( TAGID )
                        
                            { 
                            case 1 : 
                                
                                {
                                __context__.SourceCodeLine = 748;
                                NMICLEVEL_1  .Value = (ushort) ( LVL ) ; 
                                break ; 
                                } 
                                
                            case 2 : 
                                
                                {
                                __context__.SourceCodeLine = 750;
                                NMICLEVEL_2  .Value = (ushort) ( LVL ) ; 
                                break ; 
                                } 
                                
                            case 3 : 
                                
                                {
                                __context__.SourceCodeLine = 752;
                                NMICLEVEL_3  .Value = (ushort) ( LVL ) ; 
                                break ; 
                                } 
                                
                            case 4 : 
                                
                                {
                                __context__.SourceCodeLine = 754;
                                NMICLEVEL_4  .Value = (ushort) ( LVL ) ; 
                                break ; 
                                } 
                                
                            case 5 : 
                                
                                {
                                __context__.SourceCodeLine = 757;
                                NMAINLEVEL  .Value = (ushort) ( LVL ) ; 
                                break ; 
                                } 
                                
                            case 6 : 
                                
                                {
                                __context__.SourceCodeLine = 760;
                                NACTUALDIMMERLEVEL[ 1 ]  .Value = (ushort) ( LVL ) ; 
                                break ; 
                                } 
                                
                            case 7 : 
                                
                                {
                                __context__.SourceCodeLine = 762;
                                NACTUALDIMMERLEVEL[ 2 ]  .Value = (ushort) ( LVL ) ; 
                                break ; 
                                } 
                                
                            case 8 : 
                                
                                {
                                __context__.SourceCodeLine = 764;
                                NACTUALDIMMERLEVEL[ 3 ]  .Value = (ushort) ( LVL ) ; 
                                break ; 
                                } 
                                
                            } 
                            
                        __context__.SourceCodeLine = 766;
                        FUPDATEFEEDBACK (  __context__ ) ; 
                        }
                    
                    else 
                        {
                        __context__.SourceCodeLine = 769;
                        if ( Functions.TestForTrue  ( ( Functions.Find( "#switchEvent|" , RXCOMMAND ))  ) ) 
                            {
                            __context__.SourceCodeLine = 771;
                            TMP  .UpdateValue ( Functions.Remove ( "#switchEvent|" , RXCOMMAND )  ) ; 
                            __context__.SourceCodeLine = 772;
                            // Parsed like sLevel. Example: "#switchEvent|62|1!" gives TAGID 62 and
                            // ARG 1, so zone 2 is set to 100. Any ARG of 0, or no number, sets the
                            // zone to 0.
                            TMP  .UpdateValue ( Functions.Remove ( "|" , RXCOMMAND )  ) ; 
                            __context__.SourceCodeLine = 773;
                            TAGID = (ushort) ( Functions.Atoi( TMP ) ) ; 
                            __context__.SourceCodeLine = 774;
                            ARG = (ushort) ( Functions.Atoi( RXCOMMAND ) ) ; 
                            __context__.SourceCodeLine = 776;
                            switch ( TAGID )
                            
                                { 
                                case 61 : 
                                    
                                    {
                                    __context__.SourceCodeLine = 780;
                                    if ( Functions.TestForTrue  ( ( ARG)  ) ) 
                                        {
                                        __context__.SourceCodeLine = 781;
                                        NACTUALDIMMERLEVEL[ 1 ]  .Value = (ushort) ( 100 ) ; 
                                        }
                                    
                                    else 
                                        {
                                        __context__.SourceCodeLine = 783;
                                        NACTUALDIMMERLEVEL[ 1 ]  .Value = (ushort) ( 0 ) ; 
                                        }
                                    
                                    __context__.SourceCodeLine = 784;
                                    // All three bars are sent so that the bar for the switched
                                    // zone jumps to 100 or 0 with the switch.
                                    FUPDATELIGHTSLEVELS (  __context__ , (ushort)( NACTUALDIMMERLEVEL[ 1 ] .Value ), (ushort)( NACTUALDIMMERLEVEL[ 2 ] .Value ), (ushort)( NACTUALDIMMERLEVEL[ 3 ] .Value )) ; 
                                    break ; 
                                    } 
                                    
                                case 62 : 
                                    
                                    {
                                    __context__.SourceCodeLine = 788;
                                    if ( Functions.TestForTrue  ( ( ARG)  ) ) 
                                        {
                                        __context__.SourceCodeLine = 789;
                                        NACTUALDIMMERLEVEL[ 2 ]  .Value = (ushort) ( 100 ) ; 
                                        }
                                    
                                    else 
                                        {
                                        __context__.SourceCodeLine = 791;
                                        NACTUALDIMMERLEVEL[ 2 ]  .Value = (ushort) ( 0 ) ; 
                                        }
                                    
                                    __context__.SourceCodeLine = 792;
                                    FUPDATELIGHTSLEVELS (  __context__ , (ushort)( NACTUALDIMMERLEVEL[ 1 ] .Value ), (ushort)( NACTUALDIMMERLEVEL[ 2 ] .Value ), (ushort)( NACTUALDIMMERLEVEL[ 3 ] .Value )) ; 
                                    break ; 
                                    } 
                                    
                                case 63 : 
                                    
                                    {
                                    __context__.SourceCodeLine = 796;
                                    if ( Functions.TestForTrue  ( ( ARG)  ) ) 
                                        {
                                        __context__.SourceCodeLine = 797;
                                        NACTUALDIMMERLEVEL[ 3 ]  .Value = (ushort) ( 100 ) ; 
                                        }
                                    
                                    else 
                                        {
                                        __context__.SourceCodeLine = 799;
                                        NACTUALDIMMERLEVEL[ 3 ]  .Value = (ushort) ( 0 ) ; 
                                        }
                                    
                                    __context__.SourceCodeLine = 800;
                                    FUPDATELIGHTSLEVELS (  __context__ , (ushort)( NACTUALDIMMERLEVEL[ 1 ] .Value ), (ushort)( NACTUALDIMMERLEVEL[ 2 ] .Value ), (ushort)( NACTUALDIMMERLEVEL[ 3 ] .Value )) ; 
                                    break ; 
                                    } 
                                    
                                } 
                                
                            __context__.SourceCodeLine = 803;
                            FUPDATEFEEDBACK (  __context__ ) ; 
                            }
                        
                        else 
                            {
                            __context__.SourceCodeLine = 806;
                            if ( Functions.TestForTrue  ( ( Functions.Find( "#aViewSelected|tag=" , RXCOMMAND ))  ) ) 
                                {
                                __context__.SourceCodeLine = 808;
                                TMP  .UpdateValue ( Functions.Remove ( "#aViewSelected|tag=" , RXCOMMAND )  ) ; 
                                __context__.SourceCodeLine = 809;
                                TMP  .UpdateValue ( Functions.Remove ( "|" , RXCOMMAND )  ) ; 
                                __context__.SourceCodeLine = 810;
                                // Example: "#aViewSelected|tag=1|buttonIndex=1!" leaves TMP "1|",
                                // which gives MENU 1. The next Remove leaves "1!", which gives
                                // BINDEX 1, and that calls FPOWERCONTROL(0).
                                MENU = (ushort) ( Functions.Atoi( TMP ) ) ; 
                                __context__.SourceCodeLine = 811;
                                // The alert is closed whatever the answer, before the answer is
                                // acted on.
                                FSENDTOAPPLEDEVICE (  __context__ , "@aView|0") ; 
                                __context__.SourceCodeLine = 812;
                                TMP  .UpdateValue ( Functions.Remove ( "buttonIndex=" , RXCOMMAND )  ) ; 
                                __context__.SourceCodeLine = 813;
                                BINDEX = (ushort) ( Functions.Atoi( RXCOMMAND ) ) ; 
                                __context__.SourceCodeLine = 814;
                                switch ( MENU )
                                
                                    { 
                                    case 1 : 
                                        
                                        {
                                        __context__.SourceCodeLine = 818;
                                        // Only button index 1 of alert 1 acts and starts the
                                        // shutdown. Any other index, or any other alert tag, just
                                        // leaves the alert closed.
                                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt( BINDEX == 1 ))  ) ) 
                                            {
                                            __context__.SourceCodeLine = 819;
                                            FPOWERCONTROL (  __context__ , (ushort)( 0 )) ; 
                                            }
                                        
                                        break ; 
                                        } 
                                        
                                    } 
                                    
                                }
                            
                            else 
                                {
                                __context__.SourceCodeLine = 823;
                                // Sent by the device after either menu has been added. Texts for
                                // all six tags (10 and 1 to 5) are sent whichever menu is showing.
                                if ( Functions.TestForTrue  ( ( Functions.Find( "#menuItemsAdded" , RXCOMMAND ))  ) ) 
                                    {
                                    __context__.SourceCodeLine = 825;
                                    MakeString ( _SplusNVRAM.COUT , "@sText|{0:d}|Start", 10) ; 
                                    __context__.SourceCodeLine = 825;
                                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                                    __context__.SourceCodeLine = 826;
                                    MakeString ( _SplusNVRAM.COUT , "@sText|{0:d}|Projection", 1) ; 
                                    __context__.SourceCodeLine = 826;
                                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                                    __context__.SourceCodeLine = 827;
                                    MakeString ( _SplusNVRAM.COUT , "@sText|{0:d}|Mics", 2) ; 
                                    __context__.SourceCodeLine = 827;
                                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                                    __context__.SourceCodeLine = 828;
                                    MakeString ( _SplusNVRAM.COUT , "@sText|{0:d}|Lights", 3) ; 
                                    __context__.SourceCodeLine = 828;
                                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                                    __context__.SourceCodeLine = 829;
                                    MakeString ( _SplusNVRAM.COUT , "@sText|{0:d}|More", 4) ; 
                                    __context__.SourceCodeLine = 829;
                                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                                    __context__.SourceCodeLine = 830;
                                    MakeString ( _SplusNVRAM.COUT , "@sText|{0:d}|Exit", 5) ; 
                                    __context__.SourceCodeLine = 830;
                                    FSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                                    }
                                
                                }
                            
                            }
                        
                        }
                    
                    }
                
                }
            
            
            }
            
        /// <summary>
        /// A rising edge on CLIENTCONNECTED sets up the app from scratch. Dropping the signal does
        /// nothing.
        /// </summary>
        object CLIENTCONNECTED_OnPush_0 ( Object __EventInfo__ )
    
            {
            SignalEventArgs __Args__ = (SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__Args__);
            __context__.SourceCodeLine = 840;
            FINITAPPLEDEVICE (  __context__ ) ; 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __Args__ ); }
            return this;
            
            }
            
        object BTNAPPLEDEVICEFB_OnChange_1 ( Object __EventInfo__ )
    
            {
            SignalEventArgs __Args__ = (SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__Args__);
            ushort IDX = 0;
            
            
            __context__.SourceCodeLine = 846;
            // All 255 inputs share this handler. GetLastModifiedArrayIndex gives the 1-based
            // element that changed, which is also the tag number.
            IDX = (ushort) ( Functions.GetLastModifiedArrayIndex( __Args__ ) ) ; 
            __context__.SourceCodeLine = 847;
            _SplusNVRAM.NTAGSTATE [ IDX]  = (ushort) ( BTNAPPLEDEVICEFB[ IDX ] .Value ) ; 
            __context__.SourceCodeLine = 848;
            FUPDATEFEEDBACK (  __context__ ) ; 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __Args__ ); }
            return this;
            
            }
            
        /// <summary>
        /// Keeps the zone switches in line with analog inputs 6 to 8. Changes on the other thirteen
        /// elements do nothing.
        /// </summary>
        object LVLANALOG_OnChange_2 ( Object __EventInfo__ )
    
            {
            SignalEventArgs __Args__ = (SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__Args__);
            ushort IDX = 0;
            
            
            __context__.SourceCodeLine = 854;
            IDX = (ushort) ( Functions.GetLastModifiedArrayIndex( __Args__ ) ) ; 
            __context__.SourceCodeLine = 855;
            switch ( IDX )
            
                { 
                case 6 : 
                    
                    {
                    __context__.SourceCodeLine = 858;
                    // UshortValue is passed as it is. FUPDATELIGHTSSWITCH turns any non-zero value
                    // into an on switch.
                    FUPDATELIGHTSSWITCH (  __context__ , (ushort)( 1 ), (ushort)( LVLANALOG[ 6 ] .UshortValue )) ; 
                    break ; 
                    } 
                    
                case 7 : 
                    
                    {
                    __context__.SourceCodeLine = 860;
                    FUPDATELIGHTSSWITCH (  __context__ , (ushort)( 2 ), (ushort)( LVLANALOG[ 7 ] .UshortValue )) ; 
                    break ; 
                    } 
                    
                case 8 : 
                    
                    {
                    __context__.SourceCodeLine = 862;
                    FUPDATELIGHTSSWITCH (  __context__ , (ushort)( 3 ), (ushort)( LVLANALOG[ 8 ] .UshortValue )) ; 
                    break ; 
                    } 
                    
                } 
                
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __Args__ ); }
            return this;
            
            }
            
        /// <summary>
        /// Forwards text from PASSTHRU to the device in '#'-delimited pieces through
        /// FSENDTOAPPLEDEVICE.
        /// </summary>
        object PASSTHRU_OnChange_3 ( Object __EventInfo__ )
    
            {
            SignalEventArgs __Args__ = (SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__Args__);
            CrestronString TEMP;
            TEMP  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 2048, this );
            
            
            __context__.SourceCodeLine = 869;
            while ( Functions.TestForTrue  ( ( 1)  ) ) 
                {
                __context__.SourceCodeLine = 871;
                // Gather returns the text up to and including the next '#', waiting until one
                // arrives. The endless loop therefore handles each complete piece in order.
                TEMP  .UpdateValue ( Functions.Gather ( "#" ,  PASSTHRU )  ) ; 
                __context__.SourceCodeLine = 872;
                FSENDTOAPPLEDEVICE (  __context__ , TEMP) ; 
                
                __context__.SourceCodeLine = 869;
                }
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __Args__ ); }
            return this;
            
            }
            
        /// <summary>
        /// Reads device messages one at a time. Gather returns each '!'-terminated message and
        /// waits for the next, so partial messages stay in the buffer.
        /// </summary>
        object FROMAPPLEDEVICE_OnChange_4 ( Object __EventInfo__ )
    
            {
            SignalEventArgs __Args__ = (SignalEventArgs)__EventInfo__;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__Args__);
            CrestronString RXCOMMAND;
            RXCOMMAND  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 2048, this );
            
            
            __context__.SourceCodeLine = 883;
            while ( Functions.TestForTrue  ( ( 1)  ) ) 
                {
                __context__.SourceCodeLine = 885;
                RXCOMMAND  .UpdateValue ( Functions.Gather ( "!" ,  FROMAPPLEDEVICE )  ) ; 
                __context__.SourceCodeLine = 888;
                FPARSEAPPLEDEVICEINCOMING (  __context__ , RXCOMMAND) ; 
                __context__.SourceCodeLine = 889;
                // A second refresh after each message. Branches that have already refreshed send
                // nothing here, because NTAGSTATEOLD was brought up to date.
                FUPDATEFEEDBACK (  __context__ ) ; 
                
                __context__.SourceCodeLine = 883;
                }
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __Args__ ); }
            return this;
            
            }
            
        /// <summary>
        /// Start-up: waits for initialization, loads the default light presets and clears every tag
        /// state.
        /// </summary>
        public override object FunctionMain (  object __obj__ ) 
            { 
            ushort I = 0;
            
            try
            {
            SplusExecutionContext __context__ = SplusFunctionMainStartCode();
            
            __context__.SourceCodeLine = 902;
            WaitForInitializationComplete ( ) ; 
            __context__.SourceCodeLine = 903;
            // The presets are set to 25, 50 and 75 for all zones at every start. A preset stored
            // by holding a button lasts only until the next start.
            _SplusNVRAM.NLIGHTSPRESET [ 1, 1 ]  = (ushort) ( 25 ) ; 
            __context__.SourceCodeLine = 904;
            _SplusNVRAM.NLIGHTSPRESET [ 1, 2 ]  = (ushort) ( 25 ) ; 
            __context__.SourceCodeLine = 905;
            _SplusNVRAM.NLIGHTSPRESET [ 1, 3 ]  = (ushort) ( 25 ) ; 
            __context__.SourceCodeLine = 907;
            _SplusNVRAM.NLIGHTSPRESET [ 2, 1 ]  = (ushort) ( 50 ) ; 
            __context__.SourceCodeLine = 908;
            _SplusNVRAM.NLIGHTSPRESET [ 2, 2 ]  = (ushort) ( 50 ) ; 
            __context__.SourceCodeLine = 909;
            _SplusNVRAM.NLIGHTSPRESET [ 2, 3 ]  = (ushort) ( 50 ) ; 
            __context__.SourceCodeLine = 911;
            _SplusNVRAM.NLIGHTSPRESET [ 3, 1 ]  = (ushort) ( 75 ) ; 
            __context__.SourceCodeLine = 912;
            _SplusNVRAM.NLIGHTSPRESET [ 3, 2 ]  = (ushort) ( 75 ) ; 
            __context__.SourceCodeLine = 913;
            _SplusNVRAM.NLIGHTSPRESET [ 3, 3 ]  = (ushort) ( 75 ) ; 
            __context__.SourceCodeLine = 915;
            ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ;
            ushort __FN_FOREND_VAL__1 = (ushort)255; 
            int __FN_FORSTEP_VAL__1 = (int)1; 
            // Clears NTAGSTATE 1 to 255 but leaves NTAGSTATEOLD. Any tag that was last sent as on
            // is sent as off at the next FUPDATEFEEDBACK.
            for ( I  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (I  >= __FN_FORSTART_VAL__1) && (I  <= __FN_FOREND_VAL__1) ) : ( (I  <= __FN_FORSTART_VAL__1) && (I  >= __FN_FOREND_VAL__1) ) ; I  += (ushort)__FN_FORSTEP_VAL__1) 
                {
                __context__.SourceCodeLine = 916;
                _SplusNVRAM.NTAGSTATE [ I]  = (ushort) ( 0 ) ; 
                __context__.SourceCodeLine = 915;
                } 
            
            
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( ); }
            return __obj__;
            }
            
        /// <summary>
        /// Creates the NVRAM state, registers every input and output with its signal number, binds
        /// the wait delegates and attaches the event handlers. The NVRAM object comes first because
        /// the string and array fields below are stored in it.
        /// </summary>
        public override void LogosSplusInitialize()
        {
            SocketInfo __socketinfo__ = new SocketInfo( 1, this );
            InitialParametersClass.ResolveHostName = __socketinfo__.ResolveHostName;
            _SplusNVRAM = new SplusNVRAM( this );
            
            // The arrays are replaced with new ones of the same sizes as their field initializers:
            // 256 tag slots and a 4x4 preset table.
            _SplusNVRAM.NTAGSTATE  = new ushort[ 256 ];
            
            _SplusNVRAM.NTAGSTATEOLD  = new ushort[ 256 ];
            
            _SplusNVRAM.NLIGHTSPRESET  = new ushort[ 4 , 4 ];
            
            // COUT is created here with room for 256 characters. Every command built with
            // MakeString into COUT has to fit in that.
            _SplusNVRAM.COUT  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 256, this );
            
            CLIENTCONNECTED = new Crestron.Logos.SplusObjects.DigitalInput( CLIENTCONNECTED__DigitalInput__, this );
            m_DigitalInputList.Add( CLIENTCONNECTED__DigitalInput__, CLIENTCONNECTED );
            
            // InOutArray is 1-based. Element i+1 gets signal BTNAPPLEDEVICEFB__DigitalInput__ + i,
            // so tag N maps to digital input N.
            BTNAPPLEDEVICEFB = new InOutArray<DigitalInput>( 255, this );
            for( uint i = 0; i < 255; i++ )
            {
                BTNAPPLEDEVICEFB[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( BTNAPPLEDEVICEFB__DigitalInput__ + i, BTNAPPLEDEVICEFB__DigitalInput__, this );
                m_DigitalInputList.Add( BTNAPPLEDEVICEFB__DigitalInput__ + i, BTNAPPLEDEVICEFB[i+1] );
            }
            
            // Output element N maps to digital output N-1, since the base is 0.
            BTNAPPLEDEVICE = new InOutArray<DigitalOutput>( 255, this );
            for( uint i = 0; i < 255; i++ )
            {
                BTNAPPLEDEVICE[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( BTNAPPLEDEVICE__DigitalOutput__ + i, this );
                m_DigitalOutputList.Add( BTNAPPLEDEVICE__DigitalOutput__ + i, BTNAPPLEDEVICE[i+1] );
            }
            
            // Sixteen analog inputs numbered from 5, so element 6 is analog input 10.
            LVLANALOG = new InOutArray<AnalogInput>( 16, this );
            for( uint i = 0; i < 16; i++ )
            {
                LVLANALOG[i+1] = new Crestron.Logos.SplusObjects.AnalogInput( LVLANALOG__AnalogSerialInput__ + i, LVLANALOG__AnalogSerialInput__, this );
                m_AnalogInputList.Add( LVLANALOG__AnalogSerialInput__ + i, LVLANALOG[i+1] );
            }
            
            NMICLEVEL_1 = new Crestron.Logos.SplusObjects.AnalogOutput( NMICLEVEL_1__AnalogSerialOutput__, this );
            m_AnalogOutputList.Add( NMICLEVEL_1__AnalogSerialOutput__, NMICLEVEL_1 );
            
            NMICLEVEL_2 = new Crestron.Logos.SplusObjects.AnalogOutput( NMICLEVEL_2__AnalogSerialOutput__, this );
            m_AnalogOutputList.Add( NMICLEVEL_2__AnalogSerialOutput__, NMICLEVEL_2 );
            
            NMICLEVEL_3 = new Crestron.Logos.SplusObjects.AnalogOutput( NMICLEVEL_3__AnalogSerialOutput__, this );
            m_AnalogOutputList.Add( NMICLEVEL_3__AnalogSerialOutput__, NMICLEVEL_3 );
            
            NMICLEVEL_4 = new Crestron.Logos.SplusObjects.AnalogOutput( NMICLEVEL_4__AnalogSerialOutput__, this );
            m_AnalogOutputList.Add( NMICLEVEL_4__AnalogSerialOutput__, NMICLEVEL_4 );
            
            NMAINLEVEL = new Crestron.Logos.SplusObjects.AnalogOutput( NMAINLEVEL__AnalogSerialOutput__, this );
            m_AnalogOutputList.Add( NMAINLEVEL__AnalogSerialOutput__, NMAINLEVEL );
            
            // Three zone outputs numbered 6, 7 and 8 after the five single analog outputs.
            NACTUALDIMMERLEVEL = new InOutArray<AnalogOutput>( 3, this );
            for( uint i = 0; i < 3; i++ )
            {
                NACTUALDIMMERLEVEL[i+1] = new Crestron.Logos.SplusObjects.AnalogOutput( NACTUALDIMMERLEVEL__AnalogSerialOutput__ + i, this );
                m_AnalogOutputList.Add( NACTUALDIMMERLEVEL__AnalogSerialOutput__ + i, NACTUALDIMMERLEVEL[i+1] );
            }
            
            // Each projector string input holds up to 20 characters.
            CPROJECTORINFO_LAMPHOURS = new Crestron.Logos.SplusObjects.StringInput( CPROJECTORINFO_LAMPHOURS__AnalogSerialInput__, 20, this );
            m_StringInputList.Add( CPROJECTORINFO_LAMPHOURS__AnalogSerialInput__, CPROJECTORINFO_LAMPHOURS );
            
            CPROJECTORINFO_LAMPSTATUS = new Crestron.Logos.SplusObjects.StringInput( CPROJECTORINFO_LAMPSTATUS__AnalogSerialInput__, 20, this );
            m_StringInputList.Add( CPROJECTORINFO_LAMPSTATUS__AnalogSerialInput__, CPROJECTORINFO_LAMPSTATUS );
            
            CPROJECTORINFO_ERRORSTATUS = new Crestron.Logos.SplusObjects.StringInput( CPROJECTORINFO_ERRORSTATUS__AnalogSerialInput__, 20, this );
            m_StringInputList.Add( CPROJECTORINFO_ERRORSTATUS__AnalogSerialInput__, CPROJECTORINFO_ERRORSTATUS );
            
            TOAPPLEDEVICE = new Crestron.Logos.SplusObjects.StringOutput( TOAPPLEDEVICE__AnalogSerialOutput__, this );
            m_StringOutputList.Add( TOAPPLEDEVICE__AnalogSerialOutput__, TOAPPLEDEVICE );
            
            // The two buffer inputs are registered in the string input list alongside the plain
            // string inputs.
            PASSTHRU = new Crestron.Logos.SplusObjects.BufferInput( PASSTHRU__AnalogSerialInput__, 2048, this );
            m_StringInputList.Add( PASSTHRU__AnalogSerialInput__, PASSTHRU );
            
            FROMAPPLEDEVICE = new Crestron.Logos.SplusObjects.BufferInput( FROMAPPLEDEVICE__AnalogSerialInput__, 2048, this );
            m_StringInputList.Add( FROMAPPLEDEVICE__AnalogSerialInput__, FROMAPPLEDEVICE );
            
            
            // Wait delegates are bound before any handler can run, because CreateWait calls in
            // FPOWERCONTROL and FAPPLEDEVICEPUSH pass these fields.
            __SPLS_TMPVAR__WAITLABEL_0___Callback = new WaitFunction( __SPLS_TMPVAR__WAITLABEL_0___CallbackFn );
            __SPLS_TMPVAR__WAITLABEL_1___Callback = new WaitFunction( __SPLS_TMPVAR__WAITLABEL_1___CallbackFn );
            __SPLS_TMPVAR__WAITLABEL_2___Callback = new WaitFunction( __SPLS_TMPVAR__WAITLABEL_2___CallbackFn );
            __SPLS_TMPVAR__WAITLABEL_3___Callback = new WaitFunction( __SPLS_TMPVAR__WAITLABEL_3___CallbackFn );
            __SPLS_TMPVAR__WAITLABEL_4___Callback = new WaitFunction( __SPLS_TMPVAR__WAITLABEL_4___CallbackFn );
            __SPLS_TMPVAR__WAITLABEL_5___Callback = new WaitFunction( __SPLS_TMPVAR__WAITLABEL_5___CallbackFn );
            LIGHTSWAIT_1_Callback = new WaitFunction( LIGHTSWAIT_1_CallbackFn );
            LIGHTSWAIT_2_Callback = new WaitFunction( LIGHTSWAIT_2_CallbackFn );
            LIGHTSWAIT_3_Callback = new WaitFunction( LIGHTSWAIT_3_CallbackFn );
            
            // Only the push of CLIENTCONNECTED is handled. Every element of BTNAPPLEDEVICEFB and
            // LVLANALOG shares a single handler, which finds the element that changed by its
            // index.
            CLIENTCONNECTED.OnDigitalPush.Add( new InputChangeHandlerWrapper( CLIENTCONNECTED_OnPush_0, false ) );
            for( uint i = 0; i < 255; i++ )
                BTNAPPLEDEVICEFB[i+1].OnDigitalChange.Add( new InputChangeHandlerWrapper( BTNAPPLEDEVICEFB_OnChange_1, false ) );
            
            for( uint i = 0; i < 16; i++ )
                LVLANALOG[i+1].OnAnalogChange.Add( new InputChangeHandlerWrapper( LVLANALOG_OnChange_2, false ) );
            
            // The serial handlers start the Gather loops that drain both buffers.
            PASSTHRU.OnSerialChange.Add( new InputChangeHandlerWrapper( PASSTHRU_OnChange_3, true ) );
            FROMAPPLEDEVICE.OnSerialChange.Add( new InputChangeHandlerWrapper( FROMAPPLEDEVICE_OnChange_4, true ) );
            _SplusNVRAM.PopulateCustomAttributeList( true );
            
            // Hands the state structure to the base class as its NVRAM.
            NVRAM = _SplusNVRAM;
            
        }
        public override void LogosSimplSharpInitialize()
        {
            
            
        }
        
        /// <summary>
        /// Passes the instance name, reference ID and encoding to the base class. All setup happens
        /// in LogosSplusInitialize and FunctionMain.
        /// </summary>
        public UserModuleClass_LANVETO_SERVER ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
        
    }
    
}
