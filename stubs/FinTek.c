/* Stand-in for FinTek.dll (the GPIO chip's port access), as called by
 * src/DVCiHD/GPIO/gpioInterface.cs. Each port keeps the last value written;
 * the input port 0x8A is never written, so it reads 0 (no switch pressed). */

#define NPORTS 0x10000
#define CHIP_ID 0x1010   /* made-up id of the stand-in chip */

static int ports[NPORTS];

int GPIO_LPC_W(int port, int value)
{
    if (port < 0 || port >= NPORTS)
        return 0;
    ports[port] = value;
    return 1;
}

int GPIO_LPC_R(int port, int *pValue)
{
    if (port < 0 || port >= NPORTS || !pValue)
        return 0;
    *pValue = ports[port];
    return 1;
}

int GetNowICID(unsigned int *pDeviceId)
{
    if (!pDeviceId)
        return 0;
    *pDeviceId = CHIP_ID;
    return 1;
}
