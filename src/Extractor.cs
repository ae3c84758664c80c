/*
 * Splits a file into numbered .wav files by scanning for one tag value and copying each tagged
 * block, tag and size included, to its own file.
 */
using System;
using System.IO;

namespace MassEffect2Afc2Ogg
{
    class Extractor
    {
        public static void Extract(string path)
        {
            using FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
            BinaryReader br = new BinaryReader(fs);
            int clipNumber = 0;
            fs.Position = 0;
            long length = 0;
            while (fs.Length - fs.Position >= 4)
            {
                int tag = br.ReadInt32();
                if (tag == 0x46464952)
                {
                    clipNumber++;
                    string newpath = clipNumber.ToString();
                    // Pads to three digits: clip 7 gives "007", clip 1000 stays "1000".
                    while (newpath.Length < 3)
                    {
                        newpath = '0' + newpath;
                    }
                    // Drops the path's last three characters, so "music.afc" becomes
                    // "music.001.wav".
                    newpath = path.Substring(0, path.Length - 3) + newpath + ".wav";
                    // The stored size excludes the 8 tag and size bytes, so they are added back,
                    // and rewinding 8 makes the copy start at the tag.
                    length = br.ReadInt32() + 8;
                    fs.Position -= 8;
                    using FileStream fs2 = new FileStream(newpath, FileMode.Create, FileAccess.Write);
                    BinaryWriter bw = new BinaryWriter(fs2);
                    byte[] b = new byte[length];
                    // A block cut short by end of file is written truncated.
                    Array.Resize(ref b, br.Read(b, 0, (int)length));
                    bw.Write(b);
                    fs2.Close();
                }
                else
                {
                    // With the 4-byte tag read, the scan moves in 12-byte steps, so tags are found
                    // only at those offsets.
                    fs.Position += 8;
                }
            }
            fs.Close();
        }
    }
}
