/* Stand-in for the operator panel's native device library BeHwApi: one plain panel whose facts are
 * fixed and whose settings are kept between calls. Every call that changes the panel prints one
 * line "BeHwApi: <entry point> <arguments>" and keeps that text as the last action, which
 * GetLastAction hands to tests. Not the panel's library; it only lets the wrapper's code run. */
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>

#define LED_COUNT 2

static char lastAction[256];
static unsigned backlightPower = 100, backlightTimeout = 0;
static int powerLedBlink, powerLedIntensity[LED_COUNT], ledColor[LED_COUNT], ledBlink[LED_COUNT];
static int touchBeep, multiTap, keyboardClick, volume, port422Mode, comPortMode;

static int act(const char *format, ...)
{
    va_list args;
    va_start(args, format);
    vsnprintf(lastAction, sizeof lastAction, format, args);
    va_end(args);
    printf("BeHwApi: %s\n", lastAction);
    fflush(stdout);
    return 1;
}

static int isLed(int ledIndex) { return ledIndex >= 0 && ledIndex < LED_COUNT; }

static void copyText(char *buffer, int size, const char *text)
{
    if (size <= 0)
        return;
    strncpy(buffer, text, size - 1);
    buffer[size - 1] = 0;
}

int GetLastAction(char *buffer, int size) { copyText(buffer, size, lastAction); return 1; }

int SetBuzzer(unsigned frequence, unsigned duration, int queued) { return act("SetBuzzer %u %u %d", frequence, duration, queued); }
int HasKeys(void) { return 1; }
int HasTouch(void) { return 1; }
int EnableTouchBeep(void) { touchBeep = 1; return act("EnableTouchBeep"); }
int DisableTouchBeep(void) { touchBeep = 0; return act("DisableTouchBeep"); }
int GetInternalTemperature(void) { return 3250; }

int UseBeHwApiForBacklightFunctions(void) { return 1; }
int SetBacklightPower(unsigned level) { backlightPower = level; return act("SetBacklightPower %u", level); }
unsigned GetBacklightPower(void) { return backlightPower; }
int SetBacklightTimeOut(unsigned timeout) { backlightTimeout = timeout; return act("SetBacklightTimeOut %u", timeout); }
unsigned GetBacklightTimeOut(void) { return backlightTimeout; }

int SetLedColorAndBlink(int ledIndex, int color, int blinkFrequency)
{
    if (!isLed(ledIndex))
        return 0;
    ledColor[ledIndex] = color;
    ledBlink[ledIndex] = blinkFrequency;
    return act("SetLedColorAndBlink %d %d %d", ledIndex, color, blinkFrequency);
}
int GetLedCount(void) { return LED_COUNT; }
int HasLeds(void) { return 1; }

int GetBrandTypeName(char *name, int size) { copyText(name, size, "Stand-in"); return 1; }
int GetDipSwitchValue(void) { return 5; }
int GetMacAddress(unsigned char *macAddress) { memcpy(macAddress, "\x02\0\0\0\0\x01", 6); return 1; }
int GetMacAddressString(char *macAddressString) { strcpy(macAddressString, "02-00-00-00-00-01"); return 1; }
int IsInternalCompactFlashPresent(void) { return 1; }
int IsExternalCompactFlashPresent(void) { return 0; }

int SetPort422Mode(void *handle, int portModeType) { port422Mode = portModeType; return act("SetPort422Mode %ld %d", (long)(intptr_t)handle, portModeType); }
int SetComPortMode(int comPortIndex, int portModeType) { comPortMode = portModeType; return act("SetComPortMode %d %d", comPortIndex, portModeType); }

int GetImageVersion(int *major, int *minor, int *build) { *major = 2; *minor = 5; *build = 17; return 1; }
int GetImageVersionString(uint16_t *text, int size)
{
    const char *version = "2.5.17";
    int i;
    for (i = 0; version[i] != 0 && i < size - 1; i++)
        text[i] = (uint16_t)version[i];
    text[i] = 0;
    return 1;
}

int EnableMultiTap(void) { multiTap = 1; return act("EnableMultiTap"); }
int DisableMultiTap(void) { multiTap = 0; return act("DisableMultiTap"); }
int SetVolume(int level) { volume = level; return act("SetVolume %d", level); }
int EnableKeyboardClick(void) { keyboardClick = 1; return act("EnableKeyboardClick"); }
int DisableKeyboardClick(void) { keyboardClick = 0; return act("DisableKeyboardClick"); }
int GetHwType(void) { return 21; }

int SetPowerLEDBlink(int blinkFrequency) { powerLedBlink = blinkFrequency; return act("SetPowerLEDBlink %d", blinkFrequency); }
int GetPowerLEDBlink(void) { return powerLedBlink; }
int SetPowerLEDIntensity(int ledIndex, int intensity)
{
    if (!isLed(ledIndex))
        return 0;
    powerLedIntensity[ledIndex] = intensity;
    return act("SetPowerLEDIntensity %d %d", ledIndex, intensity);
}
int GetPowerLEDIntensity(int ledIndex) { return isLed(ledIndex) ? powerLedIntensity[ledIndex] : 0; }
int IsOptimus(void) { return 0; }
int ShouldDisableVisualThemes(void) { return 1; }
