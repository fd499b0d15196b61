/*
 * Wraps the native BeHwApi library of an HMI device behind static members that reach its buzzer,
 * touch and keypad, temperature sensor, backlight, LEDs, brand name, DIP switch, MAC address,
 * flash cards, serial port modes, volume, keyboard click and hardware type. Most public members
 * call one private P/Invoke declaration. Most of them catch DllNotFoundException and
 * MissingMethodException, which the runtime throws when the library or entry point cannot be
 * loaded, and then return a neutral value such as false, 0, -1 or an empty string. The only
 * mutable shared state is the bInit flag used by Beep. The image version, LED presence and Trinity
 * checks also test for Windows CE first.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using log4net;
using Neo.ApplicationFramework.Interfaces;

namespace Neo.ApplicationFramework.Interop.BeHWApi { 
    /// <summary>
    /// Provides access to the BeHWApi.dll file.
    /// </summary>
    public class BeHWApi {
       
        #region Fields

        /// <summary>
        /// One logger shared by all wrappers. It records the load failures that are caught, at Info
        /// level, so a missing library never stops the caller.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(BeHWApi));

        /// <summary>
        /// Hardware type id of a Trinity 64T target.
        /// </summary>
        private const int FID_HW_TYPE_TRINITY_64T = 20;

        /// <summary>
        /// Hardware type id of a Trinity 104T target.
        /// </summary>
        private const int FID_HW_TYPE_TRINITY_104T = 21;

        /// <summary>
        /// Hardware type id of a Trinity 150T target.
        /// </summary>
        private const int FID_HW_TYPE_TRINITY_150T = 22;

        /// <summary>
        /// Becomes true only after the first GetBacklightPower call made by Beep returns without
        /// throwing. If the library is missing, that call throws again on every later Beep.
        /// </summary>
        private static bool bInit = false;
        #endregion Fields

        #region Termineter Specific functions

        /// <summary>
        /// Beep function of the operating system, used when BeHwApi is not available.
        /// </summary>
        /// <param name="frequence"></param>
        /// <param name="duration"></param>
        [DllImport("Kernel32", EntryPoint = "Beep")]
        private static extern bool Kernel32_Beep(int frequence, int duration);

        #region Buzzer

        /// <summary>
        /// Adds one Beeping SOund with the specified frequence and duration.
        /// </summary>
        [DllImport("BeHwApi", EntryPoint = "SetBuzzer")]
        private static extern int BeHWAPI_SetBuzzer(uint frequence, uint duration, int queued);


        #endregion Buzzer

        #region TouchAndKeypad

        /// <summary>
        /// Signals if the Hmi system has a hardware keypad or not. 
        /// </summary>
        [DllImport("BeHwApi", EntryPoint = "HasKeys")]
        private static extern int BeHWAPI_HasKeys();

        /// <summary>
        /// Sends if the Hmi system has a touch panel enabled or not. 
        /// </summary>
        [DllImport("BeHwApi", EntryPoint = "HasTouch")]
        private static extern int BeHWAPI_HasTouch();

        /// <summary>
        /// Enables the beeping of the buzzer while touching the touch screen.
        /// </summary>
        [DllImport("BeHwApi", EntryPoint = "EnableTouchBeep")]
        private static extern int BeHWAPI_EnableTouchBeep();

        /// <summary>
        /// Disables the beeping of the buzzer while touching the touch screen.
        /// </summary>
        [DllImport("BeHwApi", EntryPoint = "DisableTouchBeep")]
        private static extern int BeHWAPI_DisableTouchBeep();

        #endregion TouchAndKeypad

        #region Temperature

        /// <summary>
        ///  Sends temperature of interal sensors in 100 un of degrees Celsius (e.g: 3250 is 32.50 degrees Celsius).
        /// </summary>
        [DllImport("BeHwApi", EntryPoint = "GetInternalTemperature")]
        private static extern int BeHWAPI_GetInternalTemperature();
                #endregion Temperature

        #region Backlight

      
        /// <summary>
        /// Attempts to use BeHWApi.dll to set the backlight power and timeout (trinity) else uses
        /// the nkLED driver (monacop).
        /// </summary>
        /// <returns>true if BeHwApi was used, else false if the nkLED driver should be used.</returns>
        [DllImport("BeHwApi", EntryPoint = "UseBeHwApiForBacklightFunctions")]
        private static extern bool BeHWAPI_UseBeHwApiForBacklightFunctions ();

        /// <summary>
        /// Sets the backlight power levels to the one specified.
        /// </summary>
        [DllImport("BeHwApi", EntryPoint = "SetBacklightPower")]
        private static extern bool BeHWAPI_SetBacklightPower(uint level);

        /// <summary>
        /// Sends the backlight power levels.
        /// </summary>
        [DllImport("BeHwApi", EntryPoint = "GetBacklightPower")]
        private static extern uint BeHWAPI_GetBacklightPower();


        /// <summary>
        /// Sets the Backlight timeout seconds.
        /// </summary>
        [DllImport("BeHwApi", EntryPoint = "SetBacklightTimeOut")]
        private static extern bool BeHWAPI_SetBacklightTimeout(uint timeout);

        /// <summary>
        /// Sends the Backlight timeout seconds.
        /// </summary>
        [DllImport("BeHwApi", EntryPoint = "GetBacklightTimeOut")]
        private static extern uint BeHWAPI_GetBacklightTimeout();

        #endregion Backlight

        #region LEDs

        /// <summary>
        /// Sets the specified led with the specified color and with the specified blinking frequency
        /// </summary>
        [DllImport("BeHwApi", EntryPoint = "SetLedColorAndBlink")]
        private static extern int BeHWAPI_SetLedColorAndBlink(int nLedIndex, int eLedColor, int eLedBlinkFrequency);

        /// <summary>
        /// Sends the available led count.
        /// </summary>
        [DllImport("BeHwApi", EntryPoint = "GetLedCount")]
        private static extern int BeHWAPI_GetLedCount();

        /// <summary>
        /// Send if the HMI has led 
        /// </summary>
        [DllImport("BeHwApi", EntryPoint = "HasLeds")]
        private static extern int BeHWAPI_HasLeds();
        #endregion LEDs

        #region BrandTypedll

        /// <summary>
        /// Fills the caller's byte array with a zero-terminated single-byte string. The second
        /// argument tells the library how large the array is.
        /// </summary>
        [DllImport("BeHwApi", EntryPoint = "GetBrandTypeName")]
        private static extern bool BeHWAPI_GetBrandTypeName(byte[] name, int size);

        #endregion

        #region DipSwitch

        /// <summary>
        /// The raw integer is passed straight through by GetDipSwitchValue.
        /// </summary>
        [DllImport("BeHwApi", EntryPoint = "GetDipSwitchValue")]
        private static extern int BeHWAPI_GetDipSwitchValue();

        #endregion DipSwitch

        #region MACAddress

        /// <summary>
        /// The array is passed as is, so the caller must allocate it with the size the library
        /// expects.
        /// </summary>
        [DllImport("BeHwApi", EntryPoint = "GetMacAddress")]
        private static extern bool BeHWAPI_GetMacAddress(byte[] macAddress);

        /// <summary>
        /// No size argument is passed, so the wrapper supplies a 100-byte array and reads it up to
        /// the first zero byte.
        /// </summary>
        [DllImport("BeHwApi", EntryPoint = "GetMacAddressString")]
        private static extern bool BeHWAPI_GetMacAddressString(byte[] macAddressString);
       
        #endregion MacAddress

        #region Flash

        /// <summary>
        /// Wrapper for BeHwApi IsInternalCompactFlashPresent()
        /// </summary>
        [DllImport("BeHwApi", EntryPoint = "IsInternalCompactFlashPresent")]
        private static extern int BeHWAPI_IsInternalCompactFlashPresent();

        /// <summary>
        /// Wrapper for BeHwApi IsExternalCompactFlashPresent()
        /// </summary>
        [DllImport("BeHwApi", EntryPoint = "IsExternalCompactFlashPresent")]
        private static extern int BeHWAPI_IsExternalCompactFlashPresent();

        #endregion Flash

        #region Port

        /// <summary>
        /// Wrapper for BeHwApi SetPort422Mode()
        /// </summary>
        [DllImport("BeHwApi", EntryPoint = "SetPort422Mode")]
        private static extern bool BeHWAPI_SetPort422Mode(IntPtr handle, PortModeType portModeType);

        /// <summary>
        /// Wrapper for BeHwApi SetComPortMode()
        /// </summary>
        [DllImport("BeHwApi", EntryPoint = "SetComPortMode")]
        private static extern bool BeHWAPI_SetComPortMode(int comPortIndex, PortModeType portModeType);

        #endregion Port

        #region Salamander

        /// <summary>
        /// Get the image version.
        /// </summary>
        /// <param name="versionMajor">major</param>
        /// <param name="versionMinor">minor</param>
        /// <param name="versionBuild">build</param>
        [DllImport("BeHwApi", EntryPoint = "GetImageVersion")]
        private static extern int BeHWAPI_GetImageVersion(ref int versionMajor, ref int versionMinor, ref int versionBuild);

        /// <summary>
        /// Writes UTF-16 code units into lpsz; nBufferSize gives its length in ushort elements.
        /// </summary>
        [DllImport("BeHwApi", EntryPoint = "GetImageVersionString")]
        private static extern bool BeHWAPI_GetImageVersionString(ushort[] lpsz, int nBufferSize );

        /// <summary>
        /// Property with the image version.
        /// </summary>
        public static string GetImageVersion 
        {
            // Tries the string form first and falls back to the three numeric parts. Off Windows
            // CE, and when both native calls fail to load, the result is string.Empty.
            get {
					// get image version for Monaco or Termineter devices
                if ( Environment.OSVersion.Platform == PlatformID.WinCE )
				{
					// Locals are declared outside the try so that both catch paths can fall
					// through to the numeric attempt below.
					ushort[] lpsz;
					StringBuilder strBuilder;
					int i;

					try
					{
						// 100 UTF-16 units, matching the size argument on the next line.
						lpsz = new ushort[ 100 ];
						// Only a true result is used. A false result falls through to the numeric
						// version, just like a load failure.
						if ( BeHWAPI_GetImageVersionString(lpsz, 100 ) == true )
						{
							strBuilder = new StringBuilder();
							// Each unit is copied as one char until the zero terminator. For
							// example, units '1','.','2',0 give "1.2".
							for ( i = 0; lpsz[i] != 0; i++ )
							{
								strBuilder.Append( (char)lpsz[i] );
							}
							return strBuilder.ToString();
						}
					}
					catch ( DllNotFoundException )
					{
					}
					catch ( MissingMethodException )
					{
					}

					// Reached when the string call returned false or could not be loaded.
					int major, minor, build;
					try
					{
						// Starting at zero means any part the library leaves unset is printed as
						// 0.
						major = 0;
						minor = 0;
						build = 0;
						BeHWAPI_GetImageVersion( ref  major, ref  minor, ref  build );
						// Joins the parts with dots; major 6, minor 0, build 12 gives "6.0.12".
						return string.Format( "{0}.{1}.{2}", major, minor, build );
					}
					catch ( DllNotFoundException e )
					{
						log.Info( e );
					}
					catch ( MissingMethodException e )
					{
						log.Info( e );
					}
				}

                // Also the result on every non-CE platform.
                return string.Empty;
            }
        }

        #endregion Salamander

        #region TouchpanelAndKeypad

        /// <summary>
        /// Enables or disables the touch beep.
        /// </summary>
        public static bool IsTouchBeepEnabled {
            // Write-only property. It has no getter, so the current native setting cannot be read
            // back through it.
            set {
                try
                {
                    // The native int results of both calls are ignored. Only load failures are
                    // handled.
                    if (value == true) {
                        BeHWAPI_EnableTouchBeep();
                    } else {
                        BeHWAPI_DisableTouchBeep();
                    }
                }
                catch (DllNotFoundException e)
                {
                    // A missing library leaves the touch beep as it was and only logs the failure.
                    log.Info(e);
                }
                catch(MissingMethodException e)
                {
                    log.Info( e );
                }
            }
        }

        #endregion TouchpanelAndKeypad.


        #region BeepAPI
        /// <summary>
        /// Beeps once with the default frequency and duration.
        /// </summary>
        public static void Beep( )
        {
            // 800 Hz for 200 ms, using the overload below.
            Beep( 800U, 200U );
        }

        /// <summary>
        /// Beeps once with a specific frequency and duration.
        /// </summary>
        /// <param name="frequence">frequence in Hz</param>
        /// <param name="duration">duration in ms</param>
        public static void Beep( uint frequence, uint duration )
        {
            // Set when the BeHwApi path fails to load, so the operating system beep is used
            // instead.
            bool useKernelBeep = false;
            try
            {
                // The first successful call makes one GetBacklightPower call before any buzzer
                // use. Its return value is discarded.
                if ( !bInit )
                {
                    BeHWAPI_GetBacklightPower();
                    bInit = true;
                }
                // Passes 1 for the queued argument, and the native int result is ignored.
                BeHWAPI_SetBuzzer( frequence, duration, 1 );
            }
            catch ( DllNotFoundException e )
            {
                log.Info( e );
                useKernelBeep = true;
            }
            catch ( MissingMethodException e )
            {
                log.Info( e );
                useKernelBeep = true;
            }

            // The operating system beep runs only when BeHwApi could not be reached, never in
            // addition to the buzzer.
            if ( !useKernelBeep )
                return;

            try
            {
                // The unsigned values are cast to int. Inputs above int.MaxValue wrap to negative
                // numbers under the default unchecked context.
                Kernel32_Beep( (int)frequence, (int)duration );
            }
            catch ( DllNotFoundException e )
            {
                log.Info( e );
            }
            catch ( MissingMethodException e )
            {
                log.Info( e );
            }
        }
        #endregion BeepAPI

        #region TouchAndKeypad
        
        /// <summary>
        /// True when the native call returns any nonzero value. A missing library gives false, the
        /// same as a device with no keypad.
        /// </summary>
        public static bool HasKeys()
        {
            try
            {
                // Nonzero means true, so both 1 and -1 count as having keys.
                return ( BeHWAPI_HasKeys() !=0 );
            }
            catch ( DllNotFoundException e )
            {
                log.Info( e );
            }
            catch ( MissingMethodException e )
            {
                log.Info( e );
            }

            return false;                   
        }

        /// <summary>
        /// Indicates if a Touch Panel is present.
        /// </summary>
        public static bool HasTouch()
        {
            try
            {
                // Same nonzero-to-true rule as HasKeys.
                return ( BeHWAPI_HasTouch() != 0 );
            }
            catch ( DllNotFoundException e )
            {
                log.Info( e );
            }
            catch ( MissingMethodException e )
            {
                log.Info( e );
            }

            // Load failures are logged and reported as no touch panel.
            return false;            
        }

       
        #endregion TouchAndKeypad

        #region Temperature API
        /// <summary>
        /// Returns the native reading unchanged. When the library or entry point is missing, 0 is
        /// returned and nothing is logged.
        /// </summary>
        public static int GetInternalTemperature()
        {
            try
            {
                return BeHWAPI_GetInternalTemperature();
            }
            catch ( DllNotFoundException )
            {
            }
            catch ( MissingMethodException )
            {
            }
            return 0;
        }
        #endregion Temperature API
        
        #region Backlight API

        /// <summary>
        /// Every exception type is swallowed, not only load failures, and the result is then false.
        /// </summary>
        public static bool UseBeHwApiForBacklightFunctions
        {
            get
            {
                try
                {
                    // The native bool is marshalled back directly as the answer.
                    return BeHWAPI_UseBeHwApiForBacklightFunctions();
                }
                catch (Exception) { }

                return false;
            }
        }

        /// <summary>
        /// Set the backlight power of the HMI device to the one specified.
        /// </summary>
        public static bool SetBacklightPower( int level )
        {
            try
            {
                // The int is cast to uint unchecked, so -1 reaches the library as 4294967295.
                return BeHWAPI_SetBacklightPower((uint)level);
            }
            catch ( Exception ) 
            {
                
            }
            // Reached after any exception, not only load failures, and nothing is logged.
            return false;
        }

        /// <summary>
        /// Returns the backlight power level of the hmi device.
        /// </summary>
        public static uint GetBacklightPower()
        {
            // Unlike most wrappers here, no exception is caught, so a missing library or entry
            // point reaches the caller.
            return BeHWAPI_GetBacklightPower();
        }

        /// <summary>
        /// Set the backlight timeout of the HMI device to the one specified.
        /// </summary>
        public static bool SetBacklightTimeout( int level )
        {
            try
            {
                // Same unchecked int-to-uint cast as SetBacklightPower: -5 becomes 4294967291.
                return BeHWAPI_SetBacklightTimeout((uint)level);
            }
            catch ( Exception ) 
            {
            }
            return false;
        }

        /// <summary>
        /// Returns the backlight timeout of the HMI device.
        /// </summary>
        public static uint GetBacklightTimeout()
        {
            // No exception is caught here either, so load failures reach the caller.
            return BeHWAPI_GetBacklightTimeout();
        }

        #endregion Baclight API

        #region Led API
        /// <summary>
        /// Set the requested led indica
        /// </summary>
        public static bool SetLedColorAndBlink(int ledIndex, LedColor ledColor, LedFrequency ledFrequency)
        {
            try
            {
                // Both enums are cast to their underlying int values. A nonzero native result is
                // reported as success.
                return (BeHWAPI_SetLedColorAndBlink(ledIndex, (int)ledColor, (int)ledFrequency) != 0);
            }
            catch ( DllNotFoundException e )
            {
                log.Info( e );
            }
            catch (MissingMethodException e)
            {
                log.Info( e );
            }

            return false;
        }

        /// <summary>
        /// Indicates if the HMI has LED leds
        /// </summary>
        public static bool HasLeds()
        {
            // Off Windows CE the native call is skipped and false is returned.
            if ( Environment.OSVersion.Platform == PlatformID.WinCE )
            {
                try
                {
                    return ( BeHWAPI_HasLeds() != 0 );
                }
                catch ( DllNotFoundException e )
                {
                    log.Info( e );
                }
                catch ( MissingMethodException e )
                {
                    log.Info( e );
                }
            }
            return false;
        }


        /// <summary>
        /// Sends the maximum number of leds for this HMI
        /// </summary>
        public static int GetLedCount()
        {
            try
            {
                // The native count is returned unchanged. 0 is the fallback when the library
                // cannot be reached.
                return BeHWAPI_GetLedCount();
            }
            catch ( DllNotFoundException e )
            {
                log.Info( e );
            }
            catch ( MissingMethodException  e)
            {
                log.Info( e );
            }

            return 0;
        }

        #endregion

        #region BrandTypeDll
        
        /// <summary>
        /// Characters are appended to whatever name already holds, so the passed-in value is kept
        /// as a prefix. The native bool is returned even when the buffer was read.
        /// </summary>
        public static bool GetBrandTypeName( ref string name )
        {
		    try
            {
                // 1024 bytes, matching the size passed to the native call.
                byte[] brandType = new byte[1024];
                bool result = BeHWAPI_GetBrandTypeName(brandType, 1024);
                                        
                // Stops at the first zero byte, or after all 1024 bytes when there is none. Each
                // byte becomes one char, so bytes above 127 map to the matching Latin-1 code
                // points.
                for ( int i = 0; i < 1024; i++ )
                {
                    if ( brandType[i] == 0 )
                        break;

                    // Builds the string one char at a time. A 20-character name creates 20
                    // intermediate strings.
                    name = name + (char)brandType[i];
                }
                return result;
				
			}
			catch ( MissingMethodException )
			{
			}
			catch ( DllNotFoundException )
			{
			}
            return false;
        }

        /// <summary>
        /// Returns the native value unchanged, or 0 after a logged load failure.
        /// </summary>
        public static int GetDipSwitchValue()
        {
            try
            {
                return BeHWAPI_GetDipSwitchValue();
            }
            catch ( DllNotFoundException e )
            {
                log.Info( e );
            }
            catch ( MissingMethodException e )
            {
                log.Info( e );
            }

            return 0;
        }

        #endregion

        
        #region Macaddress


        /// <summary>
        /// The ref array is passed as is and never reassigned, so the caller's allocation receives
        /// the bytes.
        /// </summary>
        public static bool GetMacAddress( ref byte[] macAddress )
        {
            try
            {
                return BeHWAPI_GetMacAddress(macAddress);
            }
            catch ( MissingMethodException )
            {
            }
            catch ( DllNotFoundException )
            {
            }

            return false;
        }


        /// <summary>
        /// Same append rule as GetBrandTypeName: new characters are added after the existing
        /// content of macAddressString.
        /// </summary>
        public static bool GetMacAddressString( ref string macAddressString )
        {
		    try
		    {
                byte[] mac = new byte[100];
                bool result = BeHWAPI_GetMacAddressString(mac );
                // The loop is bounded by 100 so it cannot read past the array. It stops at the
                // first zero byte.
                for ( int i = 0; i < 100; i++ )
                {
                    if ( mac[i] == 0 )                        
                        break;
                    macAddressString = macAddressString + (char)mac[i];
                }
                return result;
				
			}
			catch ( MissingMethodException )
			{
			}
			catch ( DllNotFoundException )
			{
			}
            return false;
        }


        #endregion Macaddress

        #region Flash

        /// <summary>
        /// Is the internal Compact Flash present?
        /// </summary>
        public static bool IsInternalCompactFlashPresent()
        {
            // No exception handling, so a missing library throws to the caller. Any nonzero native
            // result means present.
            return ( BeHWAPI_IsInternalCompactFlashPresent() != 0 );
        }

        /// <summary>
        /// Is the external Compact Flash prsent?
        /// </summary>
        public static bool IsExternalCompactFlashPresent()
        {
            // Same as the internal check: nonzero means present, and load failures propagate.
            return ( BeHWAPI_IsExternalCompactFlashPresent() != 0 );
        }

       

        #endregion Flash

        #region Port

        /// <summary>
        /// The handle is passed unchanged to the native call together with the enum's underlying
        /// int.
        /// </summary>
        public static bool SetPort422Mode( IntPtr handle, PortModeType portModeType )
        {
            try
            {
                return BeHWAPI_SetPort422Mode( handle, portModeType );
            }
            catch ( DllNotFoundException e )
            {
                log.Info( e );
            }
            catch ( MissingMethodException e )
            {
                log.Info( e );
            }

            return false;
        }

        public static bool SetComPortMode( int comPortIndex, PortModeType portModeType )
        {
            // No exception handling, so load failures propagate to the caller.
            return BeHWAPI_SetComPortMode( comPortIndex, portModeType );
        }
        #endregion Port

        #region MultiTap

        /// <summary>
        /// The entry point takes no arguments and reports success as a marshalled bool.
        /// </summary>
        [DllImport("BeHwApi", EntryPoint = "EnableMultiTap")]
        private static extern bool BeHWAPI_EnableMultiTap();

        /// <summary>
        /// Wrapper für BeHWAPI_EnableMultiTap
        /// </summary>
        public static bool EnableMultiTap()
        {
            try
            {
                // Any exception, not only a load failure, ends in false without logging.
                return BeHWAPI_EnableMultiTap();
            }
            catch (Exception){}

            return false;
        }

        [DllImport("BeHwApi", EntryPoint = "DisableMultiTap")]
        private static extern bool BeHWAPI_DisableMultiTap();

        /// <summary>
        /// Wrapper für BeHWAPI_DisableMultiTap
        /// </summary>
        public static bool DisableMultiTap()
        {
            try
            {
                // Same all-exception handling as EnableMultiTap.
                return BeHWAPI_DisableMultiTap();
            }
            catch (Exception){}

            return false;
        }

        #endregion

        #region Sound
        /// <summary>
        /// The volume int is passed through without range checks.
        /// </summary>
        [DllImport("BeHwApi", EntryPoint = "SetVolume")]
        private static extern bool BeHWAPI_SetVolume(int volume);
        /// <summary>
        /// Any exception becomes false and is not logged.
        /// </summary>
        public static bool SetVolume(int volume)
        {
            try
            {
                return BeHWAPI_SetVolume( volume );
            }
            catch (Exception) { }
            return false;
        }

        #endregion

        #region Keyboard
        /// <summary>
        /// Declared beside its wrapper, like the other declarations in this part of the class.
        /// </summary>
        [DllImport("BeHwApi", EntryPoint = "EnableKeyboardClick")]
        private static extern bool BeHWAPI_EnableKeyboardClick();

        public static bool EnableKeyboardClick()
        {
            try
            {
                // Every exception type is swallowed, and the result is then false.
                return BeHWAPI_EnableKeyboardClick();
            }
            catch (Exception) { }
            return false;
        }

        [DllImport("BeHwApi", EntryPoint = "DisableKeyboardClick")]
        private static extern bool BeHWAPI_DisableKeyboardClick();

        public static bool DisableKeyboardClick()
        {
            try
            {
                // Mirrors EnableKeyboardClick, with the same all-exception fallback.
                return BeHWAPI_DisableKeyboardClick();
            }
            catch (Exception) { }
            return false;
        }

        #endregion

        #region Hwtype

        /// <summary>
        /// Named with the .dll extension, unlike the earlier declarations. Windows library loading
        /// resolves both forms to the same file name.
        /// </summary>
        [DllImport("BeHwApi.dll", EntryPoint = "GetHwType")]
        private static extern int BeHWAPI_GetHwType();

        /// <summary>
        /// A property rather than a method. It returns 0 after any exception, which matches none of
        /// the Trinity ids checked in IsTrinity.
        /// </summary>
        public static int GetHwType
        {
            get
            {
                try
                {
                    return BeHWAPI_GetHwType();
                }
                catch (Exception) { }

                return 0;
            }
        }

        #endregion

        #region Monaco/Termineter Special

        /// <summary>
        /// The int argument is passed unchanged to the native call.
        /// </summary>
        [DllImport( "BeHwApi.dll", EntryPoint = "SetPowerLEDBlink" )]
        private static extern bool BeHWAPI_SetPowerLEDBlink( int blinkFrequenzy );
        /// <summary>
        /// Wrapper for BeHWAPI_SetPowerLEDBlink
        /// </summary>
        public static bool SetPowerLEDBlink( int blinkFrequenzy )
        {
            try
            {
                // A false result from the device and a logged load failure both come back as
                // false.
                return BeHWAPI_SetPowerLEDBlink( blinkFrequenzy );
            }
            catch ( DllNotFoundException e )
            {
                log.Info( e );
            }
            catch ( MissingMethodException e )
            {
                log.Info( e );
            }

            return false;
        }

        [DllImport("BeHwApi.dll", EntryPoint = "GetPowerLEDBlink")]
        private static extern int BeHWAPI_GetPowerLEDBlink();
        /// <summary>
        /// Wrapper for BeHWAPI_GetPowerLEDBlink
        /// </summary>
        public static int GetPowerLEDBlink()
        {
            try
            {
                // Returns the native value unchanged.
                return BeHWAPI_GetPowerLEDBlink();
            }
            catch ( DllNotFoundException e )
            {
                log.Info( e );
            }
            catch ( MissingMethodException e )
            {
                log.Info( e );
            }

            // -1 is returned only after a logged load failure.
            return -1;
        }

		[DllImport("BeHwApi.dll", EntryPoint = "SetPowerLEDIntensity")]
		private static extern bool BeHWAPI_SetPowerLEDIntensity( int ledIndex, int intensity );
        /// <summary>
        /// Wrapper for BeHWAPI_SetPowerLEDIntensity
        /// </summary>
        public static bool SetPowerLEDIntensity( int ledIndex, int intensity )
        {
            try
            {
                // The LED index and intensity are forwarded without range checks.
                return BeHWAPI_SetPowerLEDIntensity( ledIndex, intensity );
            }
            catch ( DllNotFoundException e )
            {
                log.Info( e );
            }
            catch ( MissingMethodException e )
            {
                log.Info( e );
            }

            return false;
        }


        [DllImport("BeHwApi.dll", EntryPoint = "GetPowerLEDIntensity")]
        private static extern int BeHWAPI_GetPowerLEDIntensity( int ledIndex );
        /// <summary>
        /// Wrapper for BeHWAPI_GetPowerLEDIntensity
        /// </summary>
        public static int GetPowerLEDIntensity( int ledIndex )
        {
            try
            {
                // Returns the native intensity for the given LED index.
                return BeHWAPI_GetPowerLEDIntensity( ledIndex );
            }
            catch ( DllNotFoundException e )
            {
                log.Info( e );
            }
            catch ( MissingMethodException e )
            {
                log.Info( e );
            }

            // Same -1 fallback as GetPowerLEDBlink.
            return -1;
        }

        [DllImport("BeHwApi.dll", EntryPoint = "IsOptimus")]
        private static extern bool BeHWAPI_IsOptimus();
        /// <summary>
        /// Wrapper for BeHWAPI_IsOptimus
        /// </summary>
        public static bool IsOptimus()
        {
            try
            {
                // A missing library is logged, but a missing entry point is caught silently. Both
                // give false.
                return BeHWAPI_IsOptimus();
            }
            catch (DllNotFoundException e)
            {
                log.Info( e );
            }
            catch (MissingMethodException)
            {
            }

            return false;
        }

		#endregion Monaco/Termineter Special

        /// <summary>
        /// True only on Windows CE when GetHwType returns one of the three Trinity ids. For
        /// example, 21 returns true, while 0 (the failure value) or 23 returns false.
        /// </summary>
        public static bool IsTrinity
        {
            get
            {
                // If not Windows CE, return false
                if ( Environment.OSVersion.Platform != PlatformID.WinCE )
                    return false;

                // Read once per call. The property makes a fresh native call each time it is read.
                switch ( GetHwType )
                {
                    // The three cases share one return, so all three Trinity ids give true.
                    case FID_HW_TYPE_TRINITY_64T:
                    case FID_HW_TYPE_TRINITY_104T:
                    case FID_HW_TYPE_TRINITY_150T:
                        return true;
                }
                return false;
            }
        }

        [DllImport("BeHwApi.dll", EntryPoint = "ShouldDisableVisualThemes")]
        private static extern bool BeHWAPI_ShouldDisableVisualThemes();

        /// <summary>
        /// The bare catch also swallows exceptions that do not derive from System.Exception, and
        /// any of them gives false.
        /// </summary>
        public static bool ShouldDisableVisualThemes()
        {
            try
            {
                return BeHWAPI_ShouldDisableVisualThemes();
            }
            catch
            {
                return false;
            }
        }

        #endregion Termineter Specific functions
    }

    /// <summary>
    /// Values regarding the serial port mode.
    /// </summary>
    [FlagsAttribute]
    public enum PortModeType
    {
        /// <summary>
        /// Values are marshalled to SetPort422Mode and SetComPortMode as the enum's underlying int.
        /// </summary>
        PortMode422 = 0,
        PortMode485 = 1,
        PortMode232 = 2
    }
}
