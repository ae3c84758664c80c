/*
 * Writes small archives of tagged clips to temporary directories, runs Program.Main, and checks
 * each clip comes back byte for byte as a numbered .wav file.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace MassEffect2Afc2Ogg
{
    public class ExtractorTests
    {
        /// <summary>
        /// Prefixes the ASCII body with the RIFF tag and its length as a four-byte int; "WAVEabcd"
        /// yields 16 bytes.
        /// </summary>
        static byte[] Clip(string data)
        {
            byte[] body = Encoding.ASCII.GetBytes(data);
            return Encoding.ASCII.GetBytes("RIFF").Concat(BitConverter.GetBytes(body.Length)).Concat(body).ToArray();
        }

        [Fact]
        public void MainSplitsEachRiffClipIntoNumberedFiles()
        {
            string dir = Directory.CreateTempSubdirectory().FullName;
            string archive = Path.Combine(dir, "music.afc");
            byte[] first = Clip("WAVEabcd");
            byte[] second = Clip("WAVEfmt data");
            // The twelve leading zero bytes belong to no clip and must appear in neither output.
            File.WriteAllBytes(archive, new byte[12].Concat(first).Concat(second).ToArray());

            Assert.Equal(0, Program.Main(new string[] { archive }));

            Assert.Equal(first, File.ReadAllBytes(Path.Combine(dir, "music.001.wav")));
            Assert.Equal(second, File.ReadAllBytes(Path.Combine(dir, "music.002.wav")));
        }

        [Fact]
        public void MainIgnoresTailShorterThanATag()
        {
            string dir = Directory.CreateTempSubdirectory().FullName;
            string archive = Path.Combine(dir, "music.afc");
            byte[] clip = Clip("WAVEabcd");
            // Three trailing bytes are shorter than a four-byte tag, so output holds only the
            // clip.
            File.WriteAllBytes(archive, clip.Concat(new byte[3]).ToArray());

            Assert.Equal(0, Program.Main(new string[] { archive }));

            Assert.Equal(clip, File.ReadAllBytes(Path.Combine(dir, "music.001.wav")));
        }
    }
}
