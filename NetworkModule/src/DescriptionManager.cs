/*
 * Finds the description XML for a connected device. Candidates come from embedded resources whose
 * names fit a model/version pattern, and from model_*.xml files under a modeldesc folder next to
 * the assembly. Each candidate's identity is read and kept only if it verifies against the device.
 * With one match, that stream is returned. With several, they are sorted by firmware version,
 * highest first, and the first is returned. With none, the result is null. FindResourceFile
 * returns an embedded resource by its short name. ReadModelIdentity rewinds a stream, parses it
 * and returns null on malformed XML.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml;

#endregion // Using directives

namespace NetworkModule
{
    public class DescriptionManager
    {
        #region constructor
        public DescriptionManager()
        {

        }
        #endregion

        #region Static methods

        /// <summary>
        /// Keeps each matching identity together with its display name and its still-open stream,
        /// so the chosen stream can be returned without reopening it.
        /// </summary>
        private struct MODELDESCSTREAM
        {
            public DescDevice_Identity identity;
            public string name;
            public Stream filestream;
        }

        public static Stream FindDeviceDescription(DEVICE_IDENTITY device_id, out string descfilename)
        {
            List<MODELDESCSTREAM>   candidates = new List<MODELDESCSTREAM>();
            descfilename = "";

            // Searching Resource
            string[] resourceList = Assembly.GetExecutingAssembly().GetManifestResourceNames();
            // The unescaped dots match any character, and the match is not anchored. A name only
            // needs the prefix, some text, "Ver", digits or dots, and "xml" in that order.
            Regex regex =  new Regex("(NetworkModule.modeldesc.model_)(.)+(Ver.)[0-9\\.]+(.xml)");
            foreach (string rcName in resourceList) {
                if (regex.IsMatch(rcName)) {
                    Stream stream     = Assembly.GetExecutingAssembly().GetManifestResourceStream(rcName);
                    DescDevice_Identity desc_id = ReadModelIdentity(stream, rcName);
                    if (desc_id != null && desc_id.Verify(device_id)) {
                        // Resource names are stored without the namespace prefix.
                        // "NetworkModule.modeldesc.model_A_Ver1.2.xml" becomes
                        // "model_A_Ver1.2.xml", the form FindResourceFile accepts.
                        candidates.Add( new MODELDESCSTREAM(){ identity=desc_id, name=rcName.Substring( "NetworkModule.modeldesc.".Length ), filestream=stream });
                    }
                    else {
                        stream.Dispose();
                    }
                }
            }

            // Searching File Plugin
            string    dllDirName      = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string    modeldescDir  = Path.Combine(dllDirName, "modeldesc");

            if (Directory.Exists(modeldescDir)) {
                // Subfolders are searched too. A plug-in file is recorded by its full path, unlike
                // resources.
                string[] modeldescFileList       = Directory.GetFiles(modeldescDir, "model_*.xml", SearchOption.AllDirectories);

                if (modeldescFileList.Length > 0) {
                    foreach (string file in modeldescFileList) {
                        FileStream  stream     = File.Open(file, FileMode.Open, FileAccess.Read);
                        DescDevice_Identity desc_id = ReadModelIdentity(stream, file);

                        if (desc_id != null && desc_id.Verify(device_id)) {
                            candidates.Add(new MODELDESCSTREAM() { identity = desc_id, name = file, filestream = stream });
                        }
                        else {
                            stream.Close();
                        }
                    }
                }
            }

            if (candidates.Count == 1) {
                descfilename = candidates[0].name;
                return candidates[0].filestream;
            }
            else if (candidates.Count > 1) {
                // Descending order. An empty FWVersion goes after any non-empty one. Otherwise
                // elements are compared in order, and the larger element wins at the first
                // difference. When all of a's elements match and b is shorter, a goes first. When
                // a is shorter, a goes after b; equal versions compare as 0.
                candidates.Sort((MODELDESCSTREAM a, MODELDESCSTREAM b) => {
                    if (a.identity.FWVersion.Length == 0) return (b.identity.FWVersion.Length == 0) ? 0 : 1;
                    if (b.identity.FWVersion.Length == 0) return -1;

                    for (int i=0; i<a.identity.FWVersion.Length; ++i) {
                        if (i >= b.identity.FWVersion.Length) return -1;

                        if (a.identity.FWVersion[i] < b.identity.FWVersion[i]) return 1;
                        else if (a.identity.FWVersion[i] > b.identity.FWVersion[i]) return -1;
                    }
                    return (a.identity.FWVersion.Length < b.identity.FWVersion.Length) ? 1 : 0;
                } );

                // The candidates not chosen are closed, so a later lookup can open them again.
                for (int i = 1; i < candidates.Count; i++) candidates[i].filestream.Close();
                descfilename = candidates[0].name;
                return candidates[0].filestream;
            }

            // Reached only with no verified candidate. descfilename is then still "".
            return null;
        }

        public static Stream FindResourceFile(String filename)
        {
            string[] resourceList = Assembly.GetExecutingAssembly().GetManifestResourceNames();
            // The caller passes the short name, such as a descfilename returned for a resource,
            // and the namespace prefix is added here.
            filename = "NetworkModule.modeldesc." + filename;

            foreach (string rcName in resourceList) {
                if (filename.Equals(rcName)) {
                    return Assembly.GetExecutingAssembly().GetManifestResourceStream(rcName);
                }
            }

            return null;
        }

        public static DescDevice_Identity ReadModelIdentity(Stream stream, string filename)
        {
            XmlDocument doc = new XmlDocument();
            DescDevice_Identity identity = null;
            try {
                // Rewinds because the same stream is parsed again later when it is returned to a
                // caller.
                stream.Position = 0;
                doc.Load(stream);
                identity = DescDevice_Identity.ReadIdentity(doc, filename);
            }
            catch (XmlException) {

            }
            return identity;
        }

        #endregion
    }

}
