namespace LEDDriver
{
    #region Enums
    //++++++++++Enums++++++++++

    /// <summary>
    /// The following enumerations are exactly the same as 
    /// declared inside the LEDDriver_SDK.h file
    /// </summary>
    public partial class CLEDDriver
    {
        /// <summary>
        /// Members take the values 0 to 3 in declaration order. Inserting or reordering members
        /// changes the values sent to SetMode.
        /// </summary>
        public enum WORK_MODE
        {
            DISABLE,
            NORMAL,
            STROBE,
            TRIGGER
        };
    }
    #endregion


    #region Structures
    //::::::::::Structures::::::::::

    /// <summary>
    /// The following structure is to exactly the same
    /// as declared inside the LEDDriver_SDK.h file
    /// </summary>

    public struct LEDChannelData
    {
        /// <summary>
        /// Field order and sizes must match the native struct: 4 ints, 256 ints, 2 ints, 256 ints,
        /// which is 2072 bytes.
        /// </summary>
        public int Normal_CurrentMax;
        public int Normal_CurrentSet;
        public int Strobe_CurrentMax;
        public int Strobe_RepeatCnt;
        unsafe public fixed int Strobe_Profile[256];
        public int Trigger_CurrentMax;
        public int Trigger_Polarity;
        unsafe public fixed int Trigger_Profile[256];
    }
    #endregion
}
