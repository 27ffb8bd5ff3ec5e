namespace UserModule_TV.Tests
{
    using System.Collections.Generic;
    using Crestron.Logos.SplusObjects;
    using Xunit;

    /// <summary>
    /// Starts the module as the host does and drives it through the stand-in runtime, a test for each job.
    /// </summary>
    public class TvTests
    {
        private readonly UserModuleClass_TV module = new UserModuleClass_TV("TV", "1", CrestronStringEncoding.eEncodingASCII);
        private readonly List<string> sent = new List<string>();

        public TvTests()
        {
            module.LogosSplusInitialize();
            // Subscribing before FunctionMain runs means anything sent during start-up is
            // captured, which lets the start-up test assert that nothing was sent.
            module.m_StringOutputList[1].Sent += sent.Add;
            module.FunctionMain(null);
        }

        private ushort Volume
        {
            get { return module.m_AnalogOutputList[0].Value; }
        }

        /// <summary>
        /// Each press sets the input high and then low, so push and release handlers each run once
        /// and the input is low again for the next press.
        /// </summary>
        private void Press(uint input, int times)
        {
            for (int i = 0; i < times; i++)
            {
                module.m_DigitalInputList[input].Set(true);
                module.m_DigitalInputList[input].Set(false);
            }
        }

        [Fact]
        public void StartUpReportsLevelFortyAndSendsNothing()
        {
            // The expected values scale the level by 1092 per step: 40 * 1092 = 43680, and
            // likewise 45 gives 49140 and 60 gives 65520.
            Assert.Equal(43680, Volume);
            Assert.Empty(sent);
        }

        [Fact]
        public void VolumeUpStepsByFiveAndStopsAtSixty()
        {
            Press(0, 1);
            Assert.Equal(new[] { "VOLM45  \r" }, sent);
            Assert.Equal(49140, Volume);
            Press(0, 4);
            // Five presses from 40 give 45, 50, 55, 60 and then 60 again, so a press at the cap
            // still sends the level.
            Assert.Equal(new[] { "VOLM45  \r", "VOLM50  \r", "VOLM55  \r", "VOLM60  \r", "VOLM60  \r" }, sent);
            Assert.Equal(65520, Volume);
        }

        [Fact]
        public void VolumeDownStepsByFiveAndStopsAtZero()
        {
            Press(1, 1);
            Assert.Equal(new[] { "VOLM35  \r" }, sent);
            Assert.Equal(38220, Volume);
            Press(1, 8);
            // Nine presses from 40 send 35 down to 05, then 00 twice, so entries 6 to 8 cover
            // reaching zero and the press after it.
            Assert.Equal(new[] { "VOLM05  \r", "VOLM00  \r", "VOLM00  \r" }, sent.GetRange(6, 3));
            Assert.Equal(0, Volume);
        }

        [Fact]
        public void MuteLastsWhileHeldAndRestoresTheLevel()
        {
            module.m_DigitalInputList[2].Set(true);
            Assert.Equal(new[] { "VOLM00  \r" }, sent);
            Assert.Equal(0, Volume);
            module.m_DigitalInputList[2].Set(false);
            Assert.Equal(new[] { "VOLM00  \r", "VOLM40  \r" }, sent);
            Assert.Equal(43680, Volume);
        }

        [Fact]
        public void ChannelIsSentWithThreeDigitsOnlyWhenOkIsPressed()
        {
            // Setting the channel number on analog input 0 alone must send nothing; it goes out
            // zero-padded to three digits only on the OK press.
            module.m_AnalogInputList[0].Set(7);
            Assert.Empty(sent);
            Press(3, 1);
            Assert.Equal(new[] { "DCCH007 \r" }, sent);
        }
    }
}
