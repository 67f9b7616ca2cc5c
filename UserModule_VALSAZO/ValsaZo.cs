/*
 * Runs a TCP server that drives a remote touch menu over a plain text protocol, and turns the
 * client's taps, slider moves and switch changes into pulsed digital outputs, stored switch states
 * and an analog level. Outgoing commands start with "@" and end with "#", while incoming messages
 * start with "#" and end with "!". Apart from the pong reply, every outgoing message goes through
 * FNSENDTOAPPLEDEVICE, which drops it unless STSAPPLEDEVICE was raised by a socket connect; the
 * connect handler then sends brightness, pending tag feedback and the main menu. The receive
 * handler splits incoming text on "!", answers pings and rearms a timeout that restarts the
 * listener, and passes every other message to FNPARSEAPPLEDEVICEINCOMING. Tag states from 100
 * feedback inputs are shared through _SplusNVRAM, and FNUPDATEFEEDBACK resends a tag only when its
 * current state differs from the last one it reported.
 */
using System;
using Crestron.Logos.SplusObjects;
using Crestron.Logos.SplusLibrary;
using System.Collections.Generic;
using Crestron.SimplSharp;
using Crestron.SimplSharpPro; // For Basic SIMPL# Classes
using Crestron.SimplSharpPro.CrestronThread;
using Crestron.SimplSharpPro.Diagnostics;

namespace UserModule_VALSAZO
{
    /// <summary>
    /// The S+ module class. Its signals are fields wired up in LogosSplusInitialize, its shared
    /// state lives in the _SplusNVRAM structure, and each event handler below gets its own
    /// execution context from SplusThreadStartCode before doing any work.
    /// </summary>
    public class UserModuleClass_VALSAZO : SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        private void FNSENDTOAPPLEDEVICE (  SplusExecutionContext __context__, CrestronString CTX )
        {
            CrestronString TXCOMMAND;
            // The terminator is added in this local 1024-character ASCII buffer rather than to
            // CTX, so the caller's string, often the shared COUT, keeps its content.
            TXCOMMAND  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 1024, this );
            
            
            {
                __context__.SourceCodeLine = 146;
                TXCOMMAND .UpdateValue ( ( CTX + "#") ) ; 
                __context__.SourceCodeLine = 148;
                if ( Functions.TestForTrue  ( ( 0)  ) ) 
                    { 
                    __context__.SourceCodeLine = 149;
                    Trace( "LanveTo Watch server: sending to device = {0}\r\n", TXCOMMAND ) ; 
                    } 
                
                __context__.SourceCodeLine = 149;
                __context__.SourceCodeLine = 151;
                if ( Functions.TestForTrue  ( ( STSAPPLEDEVICE  .Value)  ) ) 
                    { 
                    __context__.SourceCodeLine = 152;
                    Functions.SocketSend ( IPSERVER , TXCOMMAND ) ; 
                    } 
                
            }
            
            
        }
        
    private void FNUPDATEFEEDBACK (  SplusExecutionContext __context__ )
        {
        ushort NTAG = 0;
        
        
            __context__.SourceCodeLine = 158;
            
            
            {
                
                {
                    ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ;
                    ushort __FN_FOREND_VAL__1 = (ushort)( 100 ) ;
                    int __FN_FORSTEP_VAL__1 = (int)( 1 ) ;  
                    // The generated test takes its ascending form because the step is +1, so NTAG
                    // runs from 1 through 100. Slot 0 of the 101-element arrays is never read or
                    // written here.
                    for ( NTAG  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (NTAG >= __FN_FORSTART_VAL__1) && (NTAG <= __FN_FOREND_VAL__1) ) : ( (NTAG <= __FN_FORSTART_VAL__1) && (NTAG >= __FN_FOREND_VAL__1) ) ; NTAG  += (ushort)  ( __FN_FORSTEP_VAL__1) ) 
                        { 
                        
                            {
                            __context__.SourceCodeLine = 160;
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( _SplusNVRAM.NTAGSTATUSOLD[ NTAG ] != _SplusNVRAM.NTAGSTATUS[ NTAG ] ))  ) ) 
                                { 
                                __context__.SourceCodeLine = 162;
                                // The old copy is updated before the send and FNSENDTOAPPLEDEVICE
                                // reports nothing back, so from here on the tag counts as reported
                                // even when no client was connected to receive it.
                                _SplusNVRAM.NTAGSTATUSOLD [ NTAG]  = (ushort) ( _SplusNVRAM.NTAGSTATUS[ NTAG ] ) ; 
                                __context__.SourceCodeLine = 163;
                                if ( Functions.TestForTrue  ( ( _SplusNVRAM.NTAGSTATUS[ NTAG ])  ) ) 
                                    { 
                                    __context__.SourceCodeLine = 165;
                                    Trace( "tagstate {0:d} = 1" , (short)( NTAG )) ; 
                                    __context__.SourceCodeLine = 166;
                                    // COUT is the shared NVRAM string. MakeString overwrites it
                                    // completely, and it is passed on at once before the next
                                    // MakeString reuses it.
                                    MakeString ( _SplusNVRAM.COUT , "@tFeedback|{0:d}|1", NTAG) ; 
                                    __context__.SourceCodeLine = 166;
                                    FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                                    } 
                                
                                else 
                                    {
                                    __context__.SourceCodeLine = 170;
                                    MakeString ( _SplusNVRAM.COUT , "@tFeedback|{0:d}|0", NTAG) ; 
                                    __context__.SourceCodeLine = 170;
                                    FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                                    }
                                
                                }
                            
                            }
                        
                        
                        __context__.SourceCodeLine = 158;
                        } 
                    
                    }
                
                
            }
            
            
        }
        
    private void FNAPPLEDEVICEWATCHSHOWMENU (  SplusExecutionContext __context__ )
        {
        
        
            
            {
                
                {
                    
                        {
                        __context__.SourceCodeLine = 178;
                        FNSENDTOAPPLEDEVICE (  __context__ , "@initPage") ; 
                        __context__.SourceCodeLine = 179;
                        FNSENDTOAPPLEDEVICE (  __context__ , "@addSeparator|0|0|4") ; 
                        __context__.SourceCodeLine = 180;
                        // {0:d} takes the tag number, so item 1 goes out as
                        // "@addMenuItem|1|Projection|3|0|19|37#".
                        MakeString ( _SplusNVRAM.COUT , "@addMenuItem|{0:d}|Projection|3|0|19|37", 1 ) ; 
                        __context__.SourceCodeLine = 180;
                        FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                        __context__.SourceCodeLine = 181;
                        MakeString ( _SplusNVRAM.COUT , "@addMenuItem|{0:d}|Mics|3|0|19|37", 2 ) ; 
                        __context__.SourceCodeLine = 181;
                        FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                        __context__.SourceCodeLine = 182;
                        MakeString ( _SplusNVRAM.COUT , "@addMenuItem|{0:d}|Lights|3|0|19|37", 3 ) ; 
                        __context__.SourceCodeLine = 182;
                        FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                        __context__.SourceCodeLine = 183;
                        MakeString ( _SplusNVRAM.COUT , "@addMenuItem|{0:d}|More|3|0|19|37", 4 ) ; 
                        __context__.SourceCodeLine = 183;
                        FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                        __context__.SourceCodeLine = 184;
                        FNSENDTOAPPLEDEVICE (  __context__ , "@showPage") ; 
                        } 
                    
                }
                
            }
            
            
        }
        
    /// <summary>
    /// The start-up sequence sent after each connect and on a Back tap. It sets color brightness to
    /// 0.7, then pushes any tag states that changed since the last report, then draws the main
    /// menu, so the feedback messages go out before the menu is rebuilt.
    /// </summary>
    private void FNINITAPPLEDEVICE (  SplusExecutionContext __context__ )
        {
        
        
            
            {
                
                {
                    
                        {
                        __context__.SourceCodeLine = 189;
                        FNSENDTOAPPLEDEVICE (  __context__ , "@sColorsBrightness|0.7") ; 
                        __context__.SourceCodeLine = 190;
                        FNUPDATEFEEDBACK (  __context__  ) ; 
                        __context__.SourceCodeLine = 191;
                        FNAPPLEDEVICEWATCHSHOWMENU (  __context__  ) ; 
                        } 
                    
                }
                
            }
            
            
        }
        
    private void FNAPPLEDEVICEWATCHSHOWDEVICECONTROL (  SplusExecutionContext __context__, ushort MENU )
        {
        
        {
            
                {
                __context__.SourceCodeLine = 196;
                FNSENDTOAPPLEDEVICE (  __context__ , "@initPage") ; 
                __context__.SourceCodeLine = 197;
                MakeString ( _SplusNVRAM.COUT , "@addMenuItem|{0:d}|<Back|3|0|23|30", 5 ) ; 
                __context__.SourceCodeLine = 197;
                FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                __context__.SourceCodeLine = 198;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt( MENU == 1 ) )  ) ) 
                    {
                    __context__.SourceCodeLine = 202;
                    FNSENDTOAPPLEDEVICE (  __context__ , "@addLabel|0|Projection|3|2") ; 
                    __context__.SourceCodeLine = 203;
                    FNSENDTOAPPLEDEVICE (  __context__ , "@addSeparator|0|19") ; 
                    __context__.SourceCodeLine = 204;
                    // Each dual button carries two tags: 21/22, 23/24 and 25/26 here. A tap on
                    // either arrives as "#tTap|tag" and pulses the BTNAPPLEDEVICE output with that
                    // number.
                    MakeString ( _SplusNVRAM.COUT , "@addDualButton|{0:d}|Off|19|18|{1:d}|On|19|18", 21, 22 ) ; 
                    __context__.SourceCodeLine = 204;
                    FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 205;
                    MakeString ( _SplusNVRAM.COUT , "@addDualButton|{0:d}|Hdmi|19|18|{1:d}|Blu-ray|19|18", 23, 24 ) ; 
                    __context__.SourceCodeLine = 205;
                    FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 206;
                    MakeString ( _SplusNVRAM.COUT , "@addDualButton|{0:d}|Media player|19|18|{1:d}|Apple tv|19|18", 25, 26 ) ; 
                    __context__.SourceCodeLine = 206;
                    FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 207;
                    // The slider, tag 4, starts at the current NMAINLEVEL value, which "#sLevel|"
                    // messages update. For example, level 55 gives "@addSlider|4|20|55|19#".
                    MakeString ( _SplusNVRAM.COUT , "@addSlider|{0:d}|20|{1:d}|19", 4, (short)NMAINLEVEL.Value ) ; 
                    __context__.SourceCodeLine = 207;
                    FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 208;
                    FNSENDTOAPPLEDEVICE (  __context__ , "@addLabel|0|Volume|3|0") ; 
                    }
                
                else if ( Functions.TestForTrue  ( ( Functions.BoolToInt( MENU == 2 ) )  ) ) 
                    { 
                    __context__.SourceCodeLine = 212;
                    FNSENDTOAPPLEDEVICE (  __context__ , "@addLabel|0|Mics|3|2") ; 
                    __context__.SourceCodeLine = 213;
                    FNSENDTOAPPLEDEVICE (  __context__ , "@addSeparator|0|19") ; 
                    __context__.SourceCodeLine = 214;
                    // The four mic buttons use tags 42, 45, 48 and 51, three apart. A tap on one
                    // pulses the BTNAPPLEDEVICE output of the same number.
                    MakeString ( _SplusNVRAM.COUT , "@addButton|{0:d}|Mic 1 mute|32|28", 42 ) ; 
                    __context__.SourceCodeLine = 214;
                    FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 215;
                    MakeString ( _SplusNVRAM.COUT , "@addButton|{0:d}|Mic 2 mute|32|28", 45 ) ; 
                    __context__.SourceCodeLine = 215;
                    FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 216;
                    MakeString ( _SplusNVRAM.COUT , "@addButton|{0:d}|Mic 3 mute|32|28", 48 ) ; 
                    __context__.SourceCodeLine = 216;
                    FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 217;
                    MakeString ( _SplusNVRAM.COUT , "@addButton|{0:d}|Mic 4 mute|32|28", 51 ) ; 
                    __context__.SourceCodeLine = 217;
                    FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    }
                
                else if ( Functions.TestForTrue  ( ( Functions.BoolToInt( MENU == 3 ) )  ) ) 
                    { 
                    __context__.SourceCodeLine = 221;
                    FNSENDTOAPPLEDEVICE (  __context__ , "@addLabel|0|Lights|3|2") ; 
                    __context__.SourceCodeLine = 222;
                    FNSENDTOAPPLEDEVICE (  __context__ , "@addSeparator|0|19") ; 
                    __context__.SourceCodeLine = 224;
                    // Each switch is drawn with its stored state from STSLIGHTS[1..3], which
                    // "#switchEvent|" messages keep current, so redrawing the page shows the last
                    // reported position. Tags 61 to 63 are the ones the switchEvent parsing
                    // recognises.
                    MakeString ( _SplusNVRAM.COUT , "@addSwitch|{0:d}|Zone 1|{1:d}|18", 61, (short)_SplusNVRAM.STSLIGHTS[ 1 ]) ; 
                    __context__.SourceCodeLine = 224;
                    FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 225;
                    MakeString ( _SplusNVRAM.COUT , "@addSwitch|{0:d}|Zone 2|{1:d}|18", 62, (short)_SplusNVRAM.STSLIGHTS[ 2 ]) ; 
                    __context__.SourceCodeLine = 225;
                    FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 226;
                    MakeString ( _SplusNVRAM.COUT , "@addSwitch|{0:d}|Zone 3|{1:d}|18", 63, (short)_SplusNVRAM.STSLIGHTS[ 3 ]) ; 
                    __context__.SourceCodeLine = 226;
                    FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    } 
                
                else if ( Functions.TestForTrue  ( ( Functions.BoolToInt( MENU == 4 ) )  ) ) 
                    { 
                    __context__.SourceCodeLine = 230;
                    FNSENDTOAPPLEDEVICE (  __context__ , "@addLabel|0|More|3|2") ; 
                    __context__.SourceCodeLine = 231;
                    FNSENDTOAPPLEDEVICE (  __context__ , "@addSeparator|0|19") ; 
                    __context__.SourceCodeLine = 233;
                    // Down and Up use tags 90 and 92. Like every tap, they only pulse the matching
                    // output and trigger the feedback pass.
                    MakeString ( _SplusNVRAM.COUT , "@addButton|{0:d}|Down|19|18", 90 ) ; 
                    __context__.SourceCodeLine = 233;
                    FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 234;
                    MakeString ( _SplusNVRAM.COUT , "@addButton|{0:d}|Up|19|18", 92 ) ; 
                    __context__.SourceCodeLine = 234;
                    FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    }
                
                __context__.SourceCodeLine = 237;
                // Sent for every MENU value, including values with no branch above, so the page is
                // always displayed.
                FNSENDTOAPPLEDEVICE (  __context__ , "@showPage") ; 
                }
            
        }
        
        }
        
    /// <summary>
    /// Routes a tap by its tag. Tags 1 to 4 open the matching control page, tag 5 (Back) re-runs
    /// FNINITAPPLEDEVICE, and any other tag goes straight to the feedback pass. The output pulse
    /// for the tag is made by the caller before this runs.
    /// </summary>
    private void FNAPPLEDEVICETAP (  SplusExecutionContext __context__, ushort INPUT )
        {
        CrestronString COUT;
        COUT  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 1024, this );
        
        
            __context__.SourceCodeLine = 244;
            
            
            {
                
                {
                    // The nested ifs form an S+ switch. INPUT is compared against 1 to 5 in order,
                    // and only the first match runs.
                    int __SPLS_TMPVAR__SWTCH_1__ = ((int)INPUT);
                    
                        { 
                        if ( Functions.TestForTrue  ( ( (__SPLS_TMPVAR__SWTCH_1__ == ( 1 )))  ) ) 
                            { 
                            __context__.SourceCodeLine = 247;
                            FNAPPLEDEVICEWATCHSHOWDEVICECONTROL (  __context__ , (ushort)( 1 )) ; 
                            }
                        
                        else 
                            { 
                            if ( Functions.TestForTrue  ( ( (__SPLS_TMPVAR__SWTCH_1__ == ( 2 )))  ) ) 
                                { 
                                __context__.SourceCodeLine = 249;
                                FNAPPLEDEVICEWATCHSHOWDEVICECONTROL (  __context__ , (ushort)( 2 )) ; 
                                }
                            
                            else 
                                { 
                                if ( Functions.TestForTrue  ( ( (__SPLS_TMPVAR__SWTCH_1__ == ( 3 )))  ) ) 
                                    { 
                                    __context__.SourceCodeLine = 251;
                                    FNAPPLEDEVICEWATCHSHOWDEVICECONTROL (  __context__ , (ushort)( 3 )) ; 
                                    }
                                
                                else 
                                    { 
                                    if ( Functions.TestForTrue  ( ( (__SPLS_TMPVAR__SWTCH_1__ == ( 4 )))  ) ) 
                                        { 
                                        __context__.SourceCodeLine = 253;
                                        FNAPPLEDEVICEWATCHSHOWDEVICECONTROL (  __context__ , (ushort)( 4 )) ; 
                                        }
                                    
                                    else 
                                        { 
                                        if ( Functions.TestForTrue  ( ( (__SPLS_TMPVAR__SWTCH_1__ == ( 5 )))  ) ) 
                                            { 
                                            __context__.SourceCodeLine = 255;
                                            FNINITAPPLEDEVICE (  __context__ ) ; 
                                            }
                                        
                                        } 
                                    
                                    } 
                                
                                } 
                            
                            }
                        
                        } 
                    
                }
                
            }
            
            __context__.SourceCodeLine = 257;
            // Runs after every tap, whatever branch was taken, so feedback changes are reported
            // right after the page changes.
            FNUPDATEFEEDBACK (  __context__  ) ; 
            
        }
        
    /// <summary>
    /// Starts a one-shot wait named "PINGWAIT1" lasting 1000 hundredths of a second (10 seconds).
    /// The receive handler cancels and re-creates it on every "#Ping", so the callback only fires
    /// when the gap between pings exceeds that time. No such wait exists until the first ping
    /// arrives.
    /// </summary>
    private void FNBEGINSERVERTIMEOUT (  SplusExecutionContext __context__ )
        {
        
        
            __context__.SourceCodeLine = 262;
            CreateWait ( "PINGWAIT1" , 1000 , PINGWAIT1_Callback ) ;
            
        }
        
    /// <summary>
    /// Runs when no ping has arrived within the wait. It takes the wait off the module's list, then
    /// restarts the listener; any exception goes to ObjectCatchHandler.
    /// </summary>
    public void PINGWAIT1_CallbackFn( object stateInfo )
    {
    
        try
        {
            Wait __LocalWait__ = (Wait)stateInfo;
            SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
            
            __LocalWait__.RemoveFromList();
            
            
            {
                
                    {
                    __context__.SourceCodeLine = 264;
                    Functions.SocketServerStopListen ( IPSERVER ) ; 
                    __context__.SourceCodeLine = 265;
                    Functions.SocketServerStartListen ( IPSERVER , "0.0.0.0" , (ushort)( NLANVETOPORT.Value )) ; 
                    } 
                
                
            }
            
            
        
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(); }
        
    
    }
    
/// <summary>
/// Handles one message whose trailing "!" is still attached. Functions.Remove cuts RXCOMMAND up to
/// and including the given marker, returns that part, and leaves the rest in RXCOMMAND. Atoi reads
/// the first run of digits, so a trailing "|" or "!" does not disturb the number. Messages that
/// match none of the three markers only trigger the feedback pass at the end.
/// </summary>
private void FNPARSEAPPLEDEVICEINCOMING (  SplusExecutionContext __context__, CrestronString RXCOMMAND )
    {
    CrestronString CTX;
    CTX  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 4096, this );
    
    ushort NTAG = 0;
    ushort INPUT = 0;
    ushort OUTPUT = 0;
    
    
    {
        
        {
            __context__.SourceCodeLine = 278;
            // Tap message: "#tTap|7!" leaves "7!" in RXCOMMAND, which gives tag 7.
            // BTNAPPLEDEVICE[7] is pulsed high for 100 hundredths (1 second), and the tag is then
            // routed by FNAPPLEDEVICETAP.
            if ( Functions.TestForTrue  ( ( Functions.Find( "#tTap|" , RXCOMMAND ))  ) ) 
                { 
                __context__.SourceCodeLine = 280;
                CTX  .UpdateValue ( Functions.Remove ( "#tTap|" , RXCOMMAND )  ) ; 
                __context__.SourceCodeLine = 281;
                NTAG = (ushort) ( Functions.Atoi( RXCOMMAND ) ) ; 
                __context__.SourceCodeLine = 282;
                Functions.Pulse ( 100, BTNAPPLEDEVICE [ NTAG] ) ; 
                __context__.SourceCodeLine = 283;
                FNAPPLEDEVICETAP (  __context__ , (ushort)( NTAG )) ; 
                } 
            
            else 
                { 
                __context__.SourceCodeLine = 285;
                // Level message: for "#sLevel|4|55!", the first Remove drops the prefix. The
                // second Remove moves "4|" into CTX and leaves "55!", so Atoi gives 4 for INPUT
                // and 55, which becomes NMAINLEVEL.
                if ( Functions.TestForTrue  ( ( Functions.Find( "#sLevel|" , RXCOMMAND ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 287;
                    CTX  .UpdateValue ( Functions.Remove ( "#sLevel|" , RXCOMMAND )  ) ; 
                    __context__.SourceCodeLine = 288;
                    CTX  .UpdateValue ( Functions.Remove ( "|" , RXCOMMAND )  ) ; 
                    __context__.SourceCodeLine = 289;
                    INPUT = (ushort) ( Functions.Atoi( CTX ) ) ; 
                    __context__.SourceCodeLine = 290;
                    NMAINLEVEL  .Value = (ushort) ( Functions.Atoi( RXCOMMAND ) ) ; 
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 293;
                    if ( Functions.TestForTrue  ( ( Functions.Find( "#switchEvent|" , RXCOMMAND ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 295;
                        CTX  .UpdateValue ( Functions.Remove ( "#switchEvent|" , RXCOMMAND )  ) ; 
                        __context__.SourceCodeLine = 296;
                        CTX  .UpdateValue ( Functions.Remove ( "|" , RXCOMMAND )  ) ; 
                        __context__.SourceCodeLine = 297;
                        // For "#switchEvent|62|0!", the same two cuts give NTAG 62 and OUTPUT 0.
                        NTAG = (ushort) ( Functions.Atoi( CTX ) ) ; 
                        __context__.SourceCodeLine = 298;
                        OUTPUT = (ushort) ( Functions.Atoi( RXCOMMAND ) ) ; 
                        __context__.SourceCodeLine = 300;
                        
                        {
                            int __SPLS_TMPVAR__SWTCH_2__ = ((int)NTAG);
                            
                                { 
                                // Zone mapping: tag 61 stores to STSLIGHTS[1] and pulses 64 for on
                                // or 67 for off; tag 62 uses slot 2 with 65/68; tag 63 uses slot 3
                                // with 66/69. Any other tag stores and pulses nothing.
                                if ( Functions.TestForTrue  ( ( (__SPLS_TMPVAR__SWTCH_2__ == ( 61 )))  ) ) 
                                    { 
                                    __context__.SourceCodeLine = 304;
                                    // The stored state is what FNAPPLEDEVICEWATCHSHOWDEVICECONTROL
                                    // draws the Zone 1 switch with the next time the Lights page
                                    // is built.
                                    _SplusNVRAM.STSLIGHTS [ 1]  = (ushort) ( OUTPUT ) ; 
                                    __context__.SourceCodeLine = 305;
                                    if ( Functions.TestForTrue  ( ( OUTPUT)  ) ) 
                                        { 
                                        __context__.SourceCodeLine = 306;
                                        Functions.Pulse ( 100, BTNAPPLEDEVICE [ 64] ) ; 
                                        } 
                                    
                                    else 
                                        { 
                                        __context__.SourceCodeLine = 308;
                                        Functions.Pulse ( 100, BTNAPPLEDEVICE [ 67] ) ; 
                                        }
                                    
                                    } 
                                
                                else 
                                    {
                                    if ( Functions.TestForTrue  ( ( (__SPLS_TMPVAR__SWTCH_2__ == ( 62 )))  ) ) 
                                        { 
                                        __context__.SourceCodeLine = 313;
                                        _SplusNVRAM.STSLIGHTS [ 2]  = (ushort) ( OUTPUT ) ; 
                                        __context__.SourceCodeLine = 314;
                                        if ( Functions.TestForTrue  ( ( OUTPUT)  ) ) 
                                            { 
                                            __context__.SourceCodeLine = 315;
                                            Functions.Pulse ( 100, BTNAPPLEDEVICE [ 65] ) ; 
                                            } 
                                        
                                        else 
                                            { 
                                            __context__.SourceCodeLine = 317;
                                            Functions.Pulse ( 100, BTNAPPLEDEVICE [ 68] ) ; 
                                            }
                                        
                                        }
                                    
                                    else 
                                        { 
                                        if ( Functions.TestForTrue  ( ( (__SPLS_TMPVAR__SWTCH_2__ == ( 63 )))  ) ) 
                                            { 
                                            __context__.SourceCodeLine = 321;
                                            _SplusNVRAM.STSLIGHTS [ 3]  = (ushort) ( OUTPUT ) ; 
                                            __context__.SourceCodeLine = 322;
                                            if ( Functions.TestForTrue  ( ( OUTPUT)  ) ) 
                                                { 
                                                __context__.SourceCodeLine = 323;
                                                Functions.Pulse ( 100, BTNAPPLEDEVICE [ 66] ) ; 
                                                } 
                                            
                                            else 
                                                { 
                                                __context__.SourceCodeLine = 325;
                                                Functions.Pulse ( 100, BTNAPPLEDEVICE [ 69] ) ; 
                                                }
                                            
                                            }
                                        
                                        }
                                    
                                    }
                                
                                }
                            
                        }
                        
                        }
                    
                    }
                
                }
            
            __context__.SourceCodeLine = 329;
            // Runs for every message kind, including unrecognised ones. After a tap,
            // FNAPPLEDEVICETAP has already run a pass, so this one finds only changes made since
            // then.
            FNUPDATEFEEDBACK (  __context__  ) ; 
            
        }
        
    }
    
    }
    object BTNAPPLEDEVICEFB_OnChange_0 ( Object __EventInfo__ )
    
        { Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
                                        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            {
                
                    {
                    ushort NTAG = 0;
                    
                    
                    __context__.SourceCodeLine = 339;
                    NTAG = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ; 
                    __context__.SourceCodeLine = 340;
                    _SplusNVRAM.NTAGSTATUS [ NTAG]  = (ushort) ( BTNAPPLEDEVICEFB[ NTAG ] .Value) ; 
                    __context__.SourceCodeLine = 342;
                    if ( Functions.TestForTrue  ( ( BTNAPPLEDEVICEFB[ NTAG ]  .Value)  ) ) 
                        { 
                        __context__.SourceCodeLine = 344;
                        _SplusNVRAM.NTAGSTATUS [ NTAG]  = (ushort) ( 1 ) ; 
                        __context__.SourceCodeLine = 345;
                        MakeString ( _SplusNVRAM.COUT , "@tFeedback|{0:d}|1", NTAG) ; 
                        __context__.SourceCodeLine = 345;
                        FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                        __context__.SourceCodeLine = 346;
                        // Returning here skips the feedback pass and the falling-edge message
                        // below.
                        return this;
                        } 
                    
                    __context__.SourceCodeLine = 348;
                    _SplusNVRAM.NTAGSTATUS [ NTAG]  = (ushort) ( 0 ) ; 
                    __context__.SourceCodeLine = 349;
                    MakeString ( _SplusNVRAM.COUT , "@tFeedback|{0:d}|0|5", NTAG) ; 
                    __context__.SourceCodeLine = 349;
                    FNSENDTOAPPLEDEVICE (  __context__ , _SplusNVRAM.COUT) ; 
                    __context__.SourceCodeLine = 350;
                    FNUPDATEFEEDBACK (  __context__  ) ; 
                    } 
                
                
            }
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
object LVLANALOG_OnChange_1 ( Object __EventInfo__ )

    { Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
                                    try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            __context__.SourceCodeLine = 356;
            Functions.GetLastModifiedArrayIndex( __SignalEventArg__  ) ; 
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
object TOAPPLEDEVICE_OnChange_2 ( Object __EventInfo__ )

    { Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
                                    try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            CrestronString CTX;
            CTX  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 1024, this );
            
            
            __context__.SourceCodeLine = 363;
            while ( Functions.TestForTrue  ( ( Functions.Find( "#" , TOAPPLEDEVICE ))  ) ) 
                { 
                __context__.SourceCodeLine = 365;
                CTX  .UpdateValue ( Functions.Remove ( "#" , TOAPPLEDEVICE )  ) ; 
                __context__.SourceCodeLine = 366;
                FNSENDTOAPPLEDEVICE (  __context__ , Functions.Left( CTX, (int)( Functions.Length( CTX ) - 1 ) )) ; 
                __context__.SourceCodeLine = 363;
                } 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// On a client connect, STSAPPLEDEVICE is raised first because FNSENDTOAPPLEDEVICE checks it. With
/// the flag low, the whole init sequence would be dropped.
/// </summary>
object IPSERVER_OnSocketConnect_3 ( Object __Info__ )

    { Crestron.Logos.SplusObjects.SocketEventInfo __SocketInfo__ = (Crestron.Logos.SplusObjects.SocketEventInfo)__Info__;
                                    try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SocketInfo__);
            
            __context__.SourceCodeLine = 375;
            if ( Functions.TestForTrue  ( ( 0)  ) ) 
                { 
                __context__.SourceCodeLine = 376;
                Trace( "LanveTo Watch server: Socket connected\r\n") ; 
                } 
            
            __context__.SourceCodeLine = 377;
            // This value also goes out as a digital output, so the rest of the program can see
            // that a client is connected.
            STSAPPLEDEVICE  .Value = (ushort) ( 1 ) ; 
            __context__.SourceCodeLine = 378;
            FNINITAPPLEDEVICE (  __context__  ) ; 
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SocketInfo__ ); }
        return this;
        
    }
    
/// <summary>
/// On disconnect, lowering STSAPPLEDEVICE stops every send through FNSENDTOAPPLEDEVICE. NTAGSTATUS
/// is cleared for tags 1 to 100 while NTAGSTATUSOLD is kept, so on the next connect
/// FNUPDATEFEEDBACK reports "0" for each tag that is still 0 and was last reported as 1.
/// </summary>
object IPSERVER_OnSocketDisconnect_4 ( Object __Info__ )

    { Crestron.Logos.SplusObjects.SocketEventInfo __SocketInfo__ = (Crestron.Logos.SplusObjects.SocketEventInfo)__Info__;
                                    try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SocketInfo__);
        ushort NTAG = 0;
        
        
            
            __context__.SourceCodeLine = 384;
            STSAPPLEDEVICE  .Value = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 385;
            
            {
                
                {
                    ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ;
                    ushort __FN_FOREND_VAL__1 = (ushort)( 100 ) ;
                    int __FN_FORSTEP_VAL__1 = (int)( 1 ) ;  
                    for ( NTAG  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (NTAG >= __FN_FORSTART_VAL__1) && (NTAG <= __FN_FOREND_VAL__1) ) : ( (NTAG <= __FN_FORSTART_VAL__1) && (NTAG >= __FN_FOREND_VAL__1) ) ; NTAG  += (ushort)  ( __FN_FORSTEP_VAL__1) ) 
                        { 
                        __context__.SourceCodeLine = 386;
                        _SplusNVRAM.NTAGSTATUS [ NTAG]  = (ushort) ( 0 ) ; 
                        __context__.SourceCodeLine = 385;
                        } 
                    
                    }
                
                
            }
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SocketInfo__ ); }
        return this;
        
    }
    
object IPSERVER_OnSocketReceive_5 ( Object __Info__ )

    { Crestron.Logos.SplusObjects.SocketEventInfo __SocketInfo__ = (Crestron.Logos.SplusObjects.SocketEventInfo)__Info__;
                                    try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SocketInfo__);
            CrestronString SRX;
            SRX  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 1024, this );
            
            
            {
                
                {
                    __context__.SourceCodeLine = 393;
                    while ( Functions.TestForTrue  ( ( Functions.Find( "!" , IPSERVER .  SocketRxBuf ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 395;
                        SRX  .UpdateValue ( Functions.Gather ( "!" , IPSERVER .  SocketRxBuf )  ) ; 
                        __context__.SourceCodeLine = 396;
                        if ( Functions.TestForTrue  ( ( 0)  ) ) 
                            { 
                            __context__.SourceCodeLine = 397;
                            Trace( "AVontrol Watch server: received = {0}\r\n", SRX ) ; 
                            } 
                        
                        __context__.SourceCodeLine = 399;
                        if ( Functions.TestForTrue  ( ( Functions.Find( "#Ping" , SRX ))  ) ) 
                            { 
                            __context__.SourceCodeLine = 401;
                            // The old wait is cancelled before FNBEGINSERVERTIMEOUT creates a new
                            // one, so only one PINGWAIT1 countdown runs at a time and each ping
                            // restarts the full 10 seconds.
                            CancelWait ( "PINGWAIT1" ) ; 
                            __context__.SourceCodeLine = 402;
                            Functions.SocketSend ( IPSERVER , "@Pong#") ; 
                            __context__.SourceCodeLine = 403;
                            if ( Functions.TestForTrue  ( ( 0)  ) ) 
                                { 
                                __context__.SourceCodeLine = 404;
                                Trace( "LanveTo Watch server: sending pong to Apple Device\r\n") ; 
                                } 
                            
                            __context__.SourceCodeLine = 405;
                            FNBEGINSERVERTIMEOUT (  __context__  ) ; 
                            } 
                        
                        else 
                            { 
                            __context__.SourceCodeLine = 407;
                            if ( Functions.TestForTrue  ( ( 1)  ) ) 
                                { 
                                __context__.SourceCodeLine = 408;
                                FNPARSEAPPLEDEVICEINCOMING (  __context__ , SRX) ; 
                                } 
                            
                            }
                        
                        __context__.SourceCodeLine = 393;
                        } 
                    
                    }
                
                
            }
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SocketInfo__ ); }
        return this;
        
    }
    
object IPSERVER_OnSocketStatus_6 ( Object __Info__ )

    { Crestron.Logos.SplusObjects.SocketEventInfo __SocketInfo__ = (Crestron.Logos.SplusObjects.SocketEventInfo)__Info__;
                                    try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SocketInfo__);
            
            
            {
                
                {
                    __context__.SourceCodeLine = 414;
                    if ( Functions.TestForTrue  ( ( 0)  ) ) 
                        { 
                        __context__.SourceCodeLine = 415;
                        Trace( "LanveTo Watch server: socket status = {0:d}\r\n", (short)IPSERVER .  SocketStatus) ; 
                        } 
                    
                    } 
                
                
            }
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SocketInfo__ ); }
        return this;
        
    }
    
/// <summary>
/// Startup sequence. It waits until the module's signals are initialised, opens the listener on all
/// interfaces at the NLANVETOPORT parameter, then zeroes NTAGSTATUS for tags 1 to 100.
/// NTAGSTATUSOLD is left as it is, so the first feedback pass compares against whatever it holds.
/// </summary>
public override object FunctionMain (  object __obj__ ) 
    { 
        ushort NTAG = 0;
        
        try
        {
            SplusExecutionContext __context__ = SplusFunctionMainStartCode();
            
        
        __context__.SourceCodeLine = 426;
        // The listener is opened only after this call returns, so that the port parameter has been
        // loaded when it is read.
        WaitForInitializationComplete ( ) ; 
        __context__.SourceCodeLine = 427;
        Functions.SocketServerStartListen ( IPSERVER , "0.0.0.0" , (ushort)( NLANVETOPORT.Value )) ; 
        __context__.SourceCodeLine = 428;
        
        {
            
            {
                ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ;
                ushort __FN_FOREND_VAL__1 = (ushort)( 100 ) ;
                int __FN_FORSTEP_VAL__1 = (int)( 1 ) ;  
                for ( NTAG  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (NTAG >= __FN_FORSTART_VAL__1) && (NTAG <= __FN_FOREND_VAL__1) ) : ( (NTAG <= __FN_FORSTART_VAL__1) && (NTAG >= __FN_FOREND_VAL__1) ) ; NTAG  += (ushort)  ( __FN_FORSTEP_VAL__1) ) 
                    { 
                    __context__.SourceCodeLine = 429;
                    _SplusNVRAM.NTAGSTATUS [ NTAG]  = (ushort) ( 0 ) ; 
                    __context__.SourceCodeLine = 428;
                    } 
                
                }
            
            
        }
        
        
        
        
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(); }
        return __obj__;
        }
        
        
    /// <summary>
    /// Allocates the NVRAM arrays and creates the TCP server with a 4096 buffer size. It then
    /// creates each signal and signal array, registers them under their signal numbers, and
    /// attaches the event handlers. NTAGSTATUS and NTAGSTATUSOLD get 101 slots so tags 1 to 100
    /// index them directly. STSLIGHTS gets 4 slots so zones 1 to 3 do the same.
    /// </summary>
    public override void LogosSplusInitialize()
    {
        _SplusNVRAM = new SplusNVRAM( this );
        _SplusNVRAM.STSLIGHTS  = new ushort[ 4 ];
        _SplusNVRAM.NTAGSTATUS  = new ushort[ 101 ];
        _SplusNVRAM.NTAGSTATUSOLD  = new ushort[ 101 ];
        _SplusNVRAM.COUT  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 1024, this );
        IPSERVER = new SplusTcpServer(4096, this );
        
        BTNAPPLEDEVICEFB = new InOutArray<DigitalInput>( 100, this );
        for( uint i = 0; i < 100; i++ )
        {
            // The i+1 index makes the array 1-based while signal numbers run on from the base
            // constant, so input n of BTNAPPLEDEVICEFB is signal BTNAPPLEDEVICEFB__DigitalInput__
            // + n - 1.
            BTNAPPLEDEVICEFB[i+1] = new DigitalInput( BTNAPPLEDEVICEFB__DigitalInput__ + i, BTNAPPLEDEVICEFB__DigitalInput__, this );
            m_DigitalInputList.Add( BTNAPPLEDEVICEFB__DigitalInput__ + i, BTNAPPLEDEVICEFB[i+1] );
        }
        
        STSAPPLEDEVICE = new DigitalOutput( STSAPPLEDEVICE__DigitalOutput__, this );
        m_DigitalOutputList.Add( STSAPPLEDEVICE__DigitalOutput__, STSAPPLEDEVICE );
        
        BTNAPPLEDEVICE = new InOutArray<DigitalOutput>( 100, this );
        for( uint i = 0; i < 100; i++ )
        {
            // BTNAPPLEDEVICE outputs start at digital output 1, right after STSAPPLEDEVICE at 0,
            // so tag n pulses digital output n.
            BTNAPPLEDEVICE[i+1] = new DigitalOutput( BTNAPPLEDEVICE__DigitalOutput__ + i, this );
            m_DigitalOutputList.Add( BTNAPPLEDEVICE__DigitalOutput__ + i, BTNAPPLEDEVICE[i+1] );
        }
        
        LVLANALOG = new InOutArray<AnalogInput>( 16, this );
        for( uint i = 0; i < 16; i++ )
        {
            LVLANALOG[i+1] = new AnalogInput( LVLANALOG__AnalogSerialInput__ + i, LVLANALOG__AnalogSerialInput__, this );
            m_AnalogInputList.Add( LVLANALOG__AnalogSerialInput__ + i, LVLANALOG[i+1] );
        }
        
        NLIGHTSLEVEL_1 = new AnalogOutput( NLIGHTSLEVEL_1__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( NLIGHTSLEVEL_1__AnalogSerialOutput__, NLIGHTSLEVEL_1 );
        
        NLIGHTSLEVEL_2 = new AnalogOutput( NLIGHTSLEVEL_2__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( NLIGHTSLEVEL_2__AnalogSerialOutput__, NLIGHTSLEVEL_2 );
        
        NLIGHTSLEVEL_3 = new AnalogOutput( NLIGHTSLEVEL_3__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( NLIGHTSLEVEL_3__AnalogSerialOutput__, NLIGHTSLEVEL_3 );
        
        NMAINLEVEL = new AnalogOutput( NMAINLEVEL__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( NMAINLEVEL__AnalogSerialOutput__, NMAINLEVEL );
        
        NACTUALDIMMERLEVEL = new InOutArray<AnalogOutput>( 3, this );
        for( uint i = 0; i < 3; i++ )
        {
            NACTUALDIMMERLEVEL[i+1] = new AnalogOutput( NACTUALDIMMERLEVEL__AnalogSerialOutput__ + i, this );
            m_AnalogOutputList.Add( NACTUALDIMMERLEVEL__AnalogSerialOutput__ + i, NACTUALDIMMERLEVEL[i+1] );
        }
        
        TOAPPLEDEVICE = new BufferInput( TOAPPLEDEVICE__AnalogSerialInput__, 1024, this );
        m_StringInputList.Add( TOAPPLEDEVICE__AnalogSerialInput__, TOAPPLEDEVICE );
        
        NLANVETOPORT = new UShortParameter( NLANVETOPORT__Parameter__, this );
        m_ParameterList.Add( NLANVETOPORT__Parameter__, NLANVETOPORT );
        
        
        // Wraps the timeout callback in the delegate form CreateWait takes; FNBEGINSERVERTIMEOUT
        // uses it.
        PINGWAIT1_Callback = new WaitFunction( PINGWAIT1_CallbackFn );
        
        // The same handler is attached to all 100 feedback inputs; it finds out which element
        // changed by itself.
        for( uint i = 0; i < 100; i++ )
            BTNAPPLEDEVICEFB[i+1].OnDigitalChange.Add( new InputChangeHandlerWrapper( BTNAPPLEDEVICEFB_OnChange_0, false ) );
            
        for( uint i = 0; i < 16; i++ )
            LVLANALOG[i+1].OnAnalogChange.Add( new InputChangeHandlerWrapper( LVLANALOG_OnChange_1, false ) );
            
        TOAPPLEDEVICE.OnSerialChange.Add( new InputChangeHandlerWrapper( TOAPPLEDEVICE_OnChange_2, false ) );
        
        // Connect, disconnect, receive and status events of the single server each go to their own
        // handler above.
        IPSERVER.OnSocketConnect.Add( new SocketHandlerWrapper( IPSERVER_OnSocketConnect_3, true ) );
        IPSERVER.OnSocketDisconnect.Add( new SocketHandlerWrapper( IPSERVER_OnSocketDisconnect_4, true ) );
        IPSERVER.OnSocketReceive.Add( new SocketHandlerWrapper( IPSERVER_OnSocketReceive_5, true ) );
        IPSERVER.OnSocketStatus.Add( new SocketHandlerWrapper( IPSERVER_OnSocketStatus_6, false ) );
        
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        // Hands the filled structure to the base class as the module's NVRAM.
        NVRAM = _SplusNVRAM;
        
    }
    
    public override void LogosSimplSharpInitialize()
    {
        
        
    }
    
    /// <summary>
    /// Passes the instance name, reference ID and string encoding to SplusObject; all real setup
    /// happens in LogosSplusInitialize.
    /// </summary>
    public UserModuleClass_VALSAZO ( string InstanceName, string ReferenceID, CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
    
    /// <summary>
    /// Returns 1 for null and 0 otherwise, an int rather than a bool for S+ style tests.
    /// </summary>
    public int IsNull( object obj ){ return (obj == null) ? 1 : 0; }
    
    
    /// <summary>
    /// Module-wide state shared by the handlers. STSLIGHTS holds the light zone switch states,
    /// NTAGSTATUS holds the latest feedback per tag, NTAGSTATUSOLD holds the value last reported by
    /// FNUPDATEFEEDBACK, and COUT is the shared buffer that outgoing messages are built in.
    /// </summary>
    [SplusStructAttribute(-1, true, false)]
    public class SplusNVRAM : SplusStructureBase
    {
    
        [SplusStructAttribute(0, false, true)]
        public ushort NMENU = 0;
        
        [SplusStructAttribute(1, false, true)]
        public ushort [] STSLIGHTS;
        
        [SplusStructAttribute(2, false, true)]
        public ushort [] NTAGSTATUS;
        
        [SplusStructAttribute(3, false, true)]
        public ushort [] NTAGSTATUSOLD;
        
        [SplusStructAttribute(4, false, true)]
        public CrestronString COUT;
        
        [SplusStructAttribute(5, false, true)]
        public ushort NSYSTEMPOWER = 0;
        
        
        
        public SplusNVRAM( SplusObject __caller__ ) : base ( __caller__ ) {}
        
    }
    
    /// <summary>
    /// Wraps CEvent so Reset, Set and Wait return 1 or 0 instead of bool.
    /// </summary>
    public class __CEvent__ : CEvent
    {
        public __CEvent__() : base() {}
        public new void Close() { base.Close(); }
        public new int Reset() { return base.Reset() ? 1 : 0; }
        public new int Set() { return base.Set() ? 1 : 0; }
        public new int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
    }
    /// <summary>
    /// Wraps CMutex so WaitForMutex returns 1 or 0 instead of bool.
    /// </summary>
    public class __CMutex__ : CMutex
    {
        public __CMutex__() : base() {}
        public new void Close() { base.Close(); }
        public new void ReleaseMutex() { base.ReleaseMutex(); }
        public new int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
    }

    /// <summary>
    /// Each constant is the first signal number of its group, and arrays take consecutive numbers
    /// from it. For example, LVLANALOG uses analog/serial inputs 1 to 16 after TOAPPLEDEVICE at 0,
    /// and NACTUALDIMMERLEVEL uses analog outputs 4 to 6 after the four single outputs 0 to 3.
    /// </summary>
    const uint NLANVETOPORT__Parameter__ = 10;
    const uint TOAPPLEDEVICE__AnalogSerialInput__ = 0;
    const uint BTNAPPLEDEVICEFB__DigitalInput__ = 0;
    const uint LVLANALOG__AnalogSerialInput__ = 1;
    const uint STSAPPLEDEVICE__DigitalOutput__ = 0;
    const uint NLIGHTSLEVEL_1__AnalogSerialOutput__ = 0;
    const uint NLIGHTSLEVEL_2__AnalogSerialOutput__ = 1;
    const uint NLIGHTSLEVEL_3__AnalogSerialOutput__ = 2;
    const uint NMAINLEVEL__AnalogSerialOutput__ = 3;
    const uint BTNAPPLEDEVICE__DigitalOutput__ = 1;
    const uint NACTUALDIMMERLEVEL__AnalogSerialOutput__ = 4;
    private UShortParameter NLANVETOPORT;
    private BufferInput TOAPPLEDEVICE;
    private InOutArray<DigitalInput> BTNAPPLEDEVICEFB;
    private InOutArray<AnalogInput> LVLANALOG;
    private DigitalOutput STSAPPLEDEVICE;
    private AnalogOutput NLIGHTSLEVEL_1;
    private AnalogOutput NLIGHTSLEVEL_2;
    private AnalogOutput NLIGHTSLEVEL_3;
    private AnalogOutput NMAINLEVEL;
    private InOutArray<DigitalOutput> BTNAPPLEDEVICE;
    private InOutArray<AnalogOutput> NACTUALDIMMERLEVEL;
    /// <summary>
    /// The one TCP server: it carries all sends, including the pong, and raises the connect,
    /// disconnect, receive and status events handled above.
    /// </summary>
    SplusTcpServer IPSERVER;
    /// <summary>
    /// Callback for the ping timeout wait, created in LogosSplusInitialize before any wait can
    /// start.
    /// </summary>
    WaitFunction PINGWAIT1_Callback;
    
    /// <summary>
    /// The instance's NVRAM structure. It stays null until LogosSplusInitialize creates it, and
    /// every handler reads and writes it.
    /// </summary>
    [SplusStructAttribute(-1, true, false)]
    SplusNVRAM _SplusNVRAM = null;
    
}


}
