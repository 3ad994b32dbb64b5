/*
 * Stand-in for the LED driver board's native SDK library, for machines that have neither the
 * library nor the USB board. It holds only the functions that CLEDDriver calls, answers as a
 * board would, and prints one line for each call that would change the board.
 * LEDDRIVER_DEVICES sets how many boards there are (1 when unset).
 */
#include <stdio.h>
#include <stdlib.h>

/* The same layout as LEDChannelData in src/LEDDriver_SDKData.cs: 2072 bytes. */
typedef struct
{
    int Normal_CurrentMax;
    int Normal_CurrentSet;
    int Strobe_CurrentMax;
    int Strobe_RepeatCnt;
    int Strobe_Profile[256];
    int Trigger_CurrentMax;
    int Trigger_Polarity;
    int Trigger_Profile[256];
} LEDChannelData;

#define MAX_BOARDS 64

/* A board's handle is its index plus one. */
static int open_boards[MAX_BOARDS];

static int devices(void)
{
    const char *count = getenv("LEDDRIVER_DEVICES");
    return count ? atoi(count) : 1;
}

/* The board's index for an open handle and a channel in 1..4, else -1. Calls without a channel pass 1. */
static int board(unsigned int devHandle, unsigned int channel)
{
    if (devHandle < 1 || devHandle > MAX_BOARDS || !open_boards[devHandle - 1] || channel < 1 || channel > 4)
        return -1;
    return (int)devHandle - 1;
}

/* Prints the profile's time and current pairs up to the first 0,0 pair. */
static void print_profile(const int *profile)
{
    int i;
    for (i = 0; i + 1 < 256 && (profile[i] != 0 || profile[i + 1] != 0); i += 2)
        printf(" %d,%d", profile[i], profile[i + 1]);
    printf("\n");
    fflush(stdout);
}

int MTUSB_LEDDriverInitDevices(void)
{
    return devices();
}

unsigned int MTUSB_LEDDriverOpenDevice(int deviceID)
{
    if (deviceID < 0 || deviceID >= devices() || deviceID >= MAX_BOARDS)
        return (unsigned int)-1;
    open_boards[deviceID] = 1;
    printf("open board %d: handle %d\n", deviceID, deviceID + 1);
    fflush(stdout);
    return (unsigned int)deviceID + 1;
}

unsigned int MTUSB_LEDDriverCloseDevice(unsigned int devHandle)
{
    if (board(devHandle, 1) < 0)
        return (unsigned int)-1;
    open_boards[devHandle - 1] = 0;
    printf("close handle %u\n", devHandle);
    fflush(stdout);
    return 0;
}

int MTUSB_LEDDriverSerialNumber(unsigned int devHandle, char *moduleNo, unsigned int size)
{
    int index = board(devHandle, 1);
    if (index < 0)
        return -1;
    snprintf(moduleNo, size, "LED-%04d", index + 1);
    return 0;
}

int MTUSB_LEDDriverDeviceChannels(unsigned int devHandle)
{
    return board(devHandle, 1) < 0 ? -1 : 4;
}

int MTUSB_LEDDriverSetMode(unsigned int devHandle, unsigned int channel, unsigned int mode)
{
    if (board(devHandle, channel) < 0 || mode > 3)
        return -1;
    printf("handle %u channel %u: mode %u\n", devHandle, channel, mode);
    fflush(stdout);
    return 0;
}

int MTUSB_LEDDriverSetNormalPara(unsigned int devHandle, unsigned int channel, const LEDChannelData *channelData)
{
    if (board(devHandle, channel) < 0)
        return -1;
    printf("handle %u channel %u: normal max %d set %d\n", devHandle, channel,
           channelData->Normal_CurrentMax, channelData->Normal_CurrentSet);
    fflush(stdout);
    return 0;
}

int MTUSB_LEDDriverSetStrobePara(unsigned int devHandle, unsigned int channel, const LEDChannelData *channelData)
{
    if (board(devHandle, channel) < 0)
        return -1;
    printf("handle %u channel %u: strobe max %d repeat %d profile", devHandle, channel,
           channelData->Strobe_CurrentMax, channelData->Strobe_RepeatCnt);
    print_profile(channelData->Strobe_Profile);
    return 0;
}

int MTUSB_LEDDriverSetTriggerPara(unsigned int devHandle, unsigned int channel, const LEDChannelData *channelData)
{
    if (board(devHandle, channel) < 0)
        return -1;
    printf("handle %u channel %u: trigger max %d polarity %d profile", devHandle, channel,
           channelData->Trigger_CurrentMax, channelData->Trigger_Polarity);
    print_profile(channelData->Trigger_Profile);
    return 0;
}
