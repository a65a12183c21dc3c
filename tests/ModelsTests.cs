/*
 * Checks that Models.Helpers.Display shows a command's description when an option has a command,
 * the key's enum name when it has only a key, and an empty string for null. It also round-trips
 * the default keypad through XmlSerializer and checks that commands and keys survive.
 */
using System.IO;
using System.Xml.Serialization;
using GalmeRex.Models;
using GalmeRex.Models.enums;
using WindowsInput.Native;
using Xunit;

namespace GalmeRex.Tests
{
    public class ModelsTests
    {
        [Fact]
        public void DisplayGivesCommandDescriptionOrKeyName()
        {
            Assert.Equal("Serve Ball", Models.Helpers.Display(new CaddyKeypadOptionM { GalmeRexCommand = GalmeRexCommand.Ball }));
            Assert.Equal("Delayed Mulligan", Models.Helpers.Display(new CaddyKeypadOptionM { GalmeRexCommand = GalmeRexCommand.MulliganDelayed }));
            Assert.Equal("ESCAPE", Models.Helpers.Display(new CaddyKeypadOptionM { Key = VirtualKeyCode.ESCAPE }));
            Assert.Equal("", Models.Helpers.Display((CaddyKeypadOptionM)null));
        }

        [Fact]
        public void KeypadSurvivesXmlSerialization()
        {
            XmlSerializer vSerializer = new XmlSerializer(typeof(CaddyKeypadM));
            StringWriter vWriter = new StringWriter();
            vSerializer.Serialize(vWriter, Defaults.DefaultCaddyKeypadM());

            CaddyKeypadM vKeypad = (CaddyKeypadM)vSerializer.Deserialize(new StringReader(vWriter.ToString()));

            Assert.Equal(GalmeRexCommand.TeeUp, vKeypad.Up.GalmeRexCommand);
            Assert.Equal(GalmeRexCommand.MulliganDelayed, vKeypad.Mulligan.GalmeRexCommand);
            Assert.Equal(VirtualKeyCode.LEFT, vKeypad.Left.Key);
            Assert.Equal(GalmeRexCommand.None, vKeypad.Right.GalmeRexCommand);
            // Right has command None and key RIGHT, so it shows an option carried by its key
            // alone.
            Assert.Equal(VirtualKeyCode.RIGHT, vKeypad.Right.Key);
        }
    }
}
