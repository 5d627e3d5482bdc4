namespace DPHwMonitoringWPF
{
    /// <summary>
    /// How a setting's value is encoded for the MCU; Flags behaves like Unsigned apart from being
    /// left out of grouping.
    /// </summary>
    public enum SettingType
    {
        Unsigned, //Unsigned settings are transmitted to MCU in unsigned form
        Signed, //Signed settings are transmitted to MCU in two's complement. Maximum 32 bit signed int is supported!
        Float, //Floating point settings usually only run on A72 and A55 cores, transmitted to MCU unmodified
        Flags //This is treated exactly as an unsigned setting, except it's never included in grouping. Useful for flags transmitted to driver
    }
}
