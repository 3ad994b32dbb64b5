/*
 * Tests drive Form1 and CLEDDriver through reflection and simulated button clicks, then check what
 * reached the board driver. Helpers read private fields by name, show a form and click named
 * buttons in order, and fetch the LedChannelData held by the form's driver. Every form test clicks
 * "Openbutton" first, because the parameter buttons act on an open board. The driver tests call
 * OpenDevice before any other call.
 */
namespace LEDDriver.Tests
{
    using System.Reflection;
    using System.Windows.Forms;
    using Xunit;

    /// <summary>
    /// The jobs of Form1 and CLEDDriver, run against the stand-in for the board's SDK library.
    /// None reaches a MessageBox: under Xvfb it would wait for a click forever.
    /// </summary>
    public class Form1Tests
    {
        /// <summary>
        /// Reads a private instance field by its exact name. If the field is renamed, GetField
        /// returns null and GetValue throws NullReferenceException, so these strings must follow
        /// Form1's field names.
        /// </summary>
        private static T Field<T>(Form1 form, string name)
        {
            return (T) typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        private static Form1 Click(Form1 form, params string[] buttons)
        {
            // PerformClick raises Click only for a button that can be selected, which needs a
            // visible form, so the form is shown before any click.
            form.Show();
            foreach (string button in buttons)
                Field<Button>(form, button).PerformClick();
            return form;
        }

        /// <summary>
        /// Pointer reads have no bounds check, so the caller must pass a profile with at least six
        /// elements.
        /// </summary>
        private static unsafe int[] FirstSix(int* profile)
        {
            return new[] { profile[0], profile[1], profile[2], profile[3], profile[4], profile[5] };
        }

        private static LEDChannelData Sent(Form1 form)
        {
            // Reads the data last handed to the form's driver, so it shows what the most recent
            // button click sent.
            return Field<CLEDDriver>(form, "myLEDDriver").LedChannelData;
        }

        [Fact]
        public void StartShowsTheNumberOfDrivers()
        {
            using (Form1 form = new Form1())
                Assert.Equal("Total Drivers: 1", Field<Label>(form, "DriverLabel").Text);
        }

        [Fact]
        public void OpenThenGetSerialShowsTheFirstBoardsSerial()
        {
            Form1 form = Click(new Form1(), "Openbutton", "GetSerialNobutton");
            using (form)
                Assert.Equal("LED-0001", Field<TextBox>(form, "SerialNotextBox").Text);
            // Closing the form closes the board it opened.
            Assert.True(Field<CLEDDriver>(form, "myLEDDriver").GetChannelNumber() < 0);
        }

        [Fact]
        public void SetChannelModeReturnsTheBoardsResult()
        {
            CLEDDriver driver = new CLEDDriver(null);
            driver.OpenDevice(0);
            Assert.Equal(0, driver.SetChannelMode(1, CLEDDriver.WORK_MODE.NORMAL));
            // The board reports four channels, so channel 5 is out of range and the expected
            // result is -1.
            Assert.Equal(-1, driver.SetChannelMode(5, CLEDDriver.WORK_MODE.NORMAL));
        }

        [Fact]
        public void ChannelsAreCountedUntilTheBoardIsClosed()
        {
            CLEDDriver driver = new CLEDDriver(null);
            driver.OpenDevice(0);
            Assert.Equal(4, driver.GetChannelNumber());
            driver.CloseDevice();
            Assert.True(driver.GetChannelNumber() < 0);
        }

        [Fact]
        public void SetNormalParaSendsTheNormalCurrents()
        {
            using (Form1 form = Click(new Form1(), "Openbutton", "SetNormalbutton"))
            {
                LEDChannelData data = Sent(form);
                Assert.Equal(200, data.Normal_CurrentMax);
                Assert.Equal(50, data.Normal_CurrentSet);
            }
        }

        [Fact]
        public unsafe void SetStrobeParaSendsTheStrobeProfile()
        {
            using (Form1 form = Click(new Form1(), "Openbutton", "SetStrobebutton"))
            {
                LEDChannelData data = Sent(form);
                Assert.Equal(200, data.Strobe_CurrentMax);
                Assert.Equal(1, data.Strobe_RepeatCnt);
                // Only the first six profile entries are compared. The trailing zeros require the
                // fifth and sixth entries to stay zero.
                Assert.Equal(new[] { 50, 1000, 20, 10000, 0, 0 }, FirstSix(data.Strobe_Profile));
            }
        }

        [Fact]
        public unsafe void SetTriggerParaSendsTheTriggerProfile()
        {
            using (Form1 form = Click(new Form1(), "Openbutton", "SetTriggerbutton"))
            {
                LEDChannelData data = Sent(form);
                Assert.Equal(200, data.Trigger_CurrentMax);
                Assert.Equal(0, data.Trigger_Polarity);
                // The trigger profile is expected to hold the same six values as the strobe
                // profile.
                Assert.Equal(new[] { 50, 1000, 20, 10000, 0, 0 }, FirstSix(data.Trigger_Profile));
            }
        }
    }
}
