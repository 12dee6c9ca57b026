/*
 * Uploads, deletes and downloads records against the remote service through the shared
 * HttpService. The add overload that takes a file list first builds a package in a temp folder for
 * that record. It copies the given files, writes an XML manifest naming them, zips the result and
 * stores the zip path in recordInfo.filePath, which the upload then sends. Both add overloads
 * remove that temp folder in a finally block, whether the upload succeeds or throws. download
 * saves the fetched bytes as a .rpk file under the user's roaming application data folder.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using DalvoDex.MelneLin.data;
using Ionic.Zip;
using System.Xml;

namespace DalvoDex.MelneLin.api
{
    public class RealiveRecordService
    {
        /// <summary>
        /// Written into the manifest's clientInfo element as its name and version attributes.
        /// </summary>
        private static string product_name = "DalvoDex Overlay";
        private static string current_version = "3.0";
        /// <summary>
        /// These four strings are the filetype attribute values the manifest writes for the
        /// matching MediaInfoEnum cases.
        /// </summary>
        private static string media_type_2ch = "2ch";
        private static string media_type_twitter = "twitter";
        private static string media_type_nico = "nico";
        private static string media_type_text = "text";

        private static string service_name = "record";
        /// <summary>
        /// Ends in a backslash, so tmppath + localRecordId names a folder directly under it; for
        /// example, id "r1" gives &lt;temp&gt;\MelneLin\tmp\r1.
        /// </summary>
        private static string tmppath = Path.Combine(Path.GetTempPath(), @"MelneLin\tmp\");
        internal AccountInfo accountInfo { get; set; }
        public HttpService httpService { get; set; }

        public RealiveRecordService(HttpService httpService)
        {
            this.httpService = httpService;
        }

        /// <summary>
        /// Packages fileList, posts the package together with the JSON form of recordInfo, and
        /// returns null; the parsed response is not turned into a RecordInfo. An empty or
        /// whitespace reply raises an exception, and the finally block deletes the temp folder even
        /// when packaging or the upload fails.
        /// </summary>
        public RecordInfo add(RecordInfo recordInfo, List<string> fileList)
        {
            try
            {
                // Must run before the post below, because it sets recordInfo.filePath, which post
                // sends as the file.
                this.createRecordPackage(recordInfo, fileList);
                ConvertService convertService = new ConvertService();
                Dictionary<string, object> jsonInfo = convertService.convertToJsonObject(recordInfo);
                string jsonText = httpService.createJson("add", jsonInfo);
                string url = "http://service.example/recapi/record";
                string r = httpService.post(url, jsonText, recordInfo.filePath);
                if (r == null || r.Trim().Length == 0)
                {
                    throw new Exception("実況履歴登録に失敗しました。");
                }
                Dictionary<string, object> res = httpService.responseJson(r, "実況履歴登録");
                return null;
            }
            finally
            {
                this.deleteRecordTmpDir(recordInfo);
            }
        }

        /// <summary>
        /// 実況記録を登録するメソッド
        /// </summary>
        /// <param name="recordInfo">登録する実況記録</param>
        /// <param name="packageFile">実況記録のパッケージファイル</param>
        /// <returns>登録した実況記録</returns>
        public RecordInfo add(RecordInfo recordInfo, string packageFile)
        {
            // Sends an existing package file as given, with no packaging step, and converts the
            // parsed response into the returned RecordInfo. The finally block still deletes
            // tmppath + localRecordId if that folder exists, so a package stored inside it is gone
            // after the call.
            try
            {
                ConvertService convertService = new ConvertService();
                Dictionary<string, object> jsonInfo = convertService.convertToJsonObject(recordInfo);
                string jsonText = httpService.createJson("add", jsonInfo);
                string url = "http://service.example/recapi/record";
                string r = httpService.post(url, jsonText, packageFile);
                if (r == null || r.Trim().Length == 0)
                {
                    throw new Exception("実況履歴登録に失敗しました。");
                }
                Dictionary<string, object> res = httpService.responseJson(r, "実況履歴登録");

                RecordInfo addedInfo = convertService.convertRealiveRecordInfo(res);

                return addedInfo;
            }
            finally
            {
                this.deleteRecordTmpDir(recordInfo);
            }
        }

        /// <summary>
        /// Lays out &lt;temp&gt;\MelneLin\tmp\&lt;id&gt;\recordInfo with REC-INF and files beneath
        /// it. Each folder is created only when missing, so a folder left from an earlier run is
        /// reused as it is.
        /// </summary>
        private void createRecordPackage(RecordInfo recordInfo, List<string> fileList)
        {
            string recordPath = tmppath + recordInfo.localRecordId;
            if (!Directory.Exists(recordPath))
            {
                Directory.CreateDirectory(recordPath);
            }

            string recordFilesPath = recordPath + "\\recordInfo";
            if (!Directory.Exists(recordFilesPath))
            {
                Directory.CreateDirectory(recordFilesPath);
            }

            string recordInfoPath = recordFilesPath + "\\REC-INF";
            if (!Directory.Exists(recordInfoPath))
            {
                Directory.CreateDirectory(recordInfoPath);
            }

            string filesPath = recordFilesPath + "\\files";
            if (!Directory.Exists(filesPath))
            {
                Directory.CreateDirectory(filesPath);
            }

            List<string> copiedFileList = new List<string>();

            // Paths that do not exist are skipped without error and left out of the manifest.
            // File.Copy runs without overwrite, so it throws IOException when two sources share a
            // file name or when files already holds that name from a leftover folder.
            foreach (string f in fileList)
            {
                if (!File.Exists(f))
                {
                    continue;
                }
                FileInfo fInfo = new FileInfo(f);

                string destFileName = filesPath + "\\" + fInfo.Name;
                File.Copy(f, destFileName);
                // Only the bare file name is recorded, because the copy sits directly under files
                // in the package.
                copiedFileList.Add(fInfo.Name);
            }

            string recordInfoFileName = recordInfoPath + "\\recordInfo.xml";

            this.createRecordInfoXml(recordInfo, recordInfoFileName, copiedFileList);

            // The zip is saved in the id folder, outside the recordInfo folder being archived; for
            // id "r1" this gives <temp>\MelneLin\tmp\r1\r1.zip.
            string file = recordPath + "\\" + recordInfo.localRecordId + ".zip";
            ZipFile zip = new ZipFile();
            zip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;
            zip.AddDirectory(recordFilesPath);
            zip.Save(file);
            // The upload in add reads this path, and deleteRecordTmpDir later removes the file
            // along with its folder.
            recordInfo.filePath = file;
        }

        /// <summary>
        /// Removes the whole folder for the record, package included, and does nothing if the
        /// folder is absent.
        /// </summary>
        private void deleteRecordTmpDir(RecordInfo recordInfo)
        {
            string recordPath = tmppath + recordInfo.localRecordId;
            if (Directory.Exists(recordPath))
            {
                Directory.Delete(recordPath, true);
            }
        }

        /// <summary>
        /// Writes the manifest as indented UTF-8 XML with standalone set. It has a recordInfo root
        /// holding clientInfo, then recordFiles with encode and filetype attributes and one
        /// recordFile child for each copied name.
        /// </summary>
        private void createRecordInfoXml(RecordInfo recordInfo, string fileName, List<string> files)
        {
            XmlTextWriter xtw = null;
            try
            {
                xtw = new XmlTextWriter(fileName, Encoding.UTF8);
                xtw.Formatting = Formatting.Indented;
                xtw.WriteStartDocument(true);
                xtw.WriteStartElement("recordInfo");
                xtw.WriteStartElement("clientInfo");
                xtw.WriteAttributeString("name", product_name);
                xtw.WriteAttributeString("version", current_version);
                xtw.WriteEndElement();
                xtw.WriteStartElement("recordFiles");
                xtw.WriteAttributeString("encode", recordInfo.encode);
                // Attributes must be written before the first child element, so filetype is chosen
                // here, ahead of the recordFile loop. A mediaType outside these four cases leaves
                // filetype out.
                switch (recordInfo.mediaInfo.mediaType)
                {
                    case MediaInfoEnum.media2ch:
                        xtw.WriteAttributeString("filetype", media_type_2ch);
                        break;
                    case MediaInfoEnum.mediaNico:
                        xtw.WriteAttributeString("filetype", media_type_nico);
                        break;
                    case MediaInfoEnum.mediaTwitter:
                        xtw.WriteAttributeString("filetype", media_type_twitter);
                        break;
                    case MediaInfoEnum.mediaother:
                        xtw.WriteAttributeString("filetype", media_type_text);
                        break;
                }
                foreach (string f in files)
                {
                    xtw.WriteStartElement("recordFile");
                    xtw.WriteAttributeString("filename", f);
                    xtw.WriteEndElement();
                }
                xtw.WriteEndElement();
                xtw.WriteEndElement();
            }
            finally
            {
                // Flush and Close run even when writing throws, so the file handle is released
                // either way.
                if (xtw != null)
                {
                    xtw.Flush();
                    xtw.Close();
                }
            }
        }

        /// <summary>
        /// 実況履歴を削除する
        /// </summary>
        /// <param name="recordInfo">削除する実況履歴</param>
        public void delete(RecordInfo recordInfo)
        {
            // Posts only the recordId under action "delete"; an empty or whitespace reply throws,
            // and the parsed response is not used afterwards.
            Dictionary<string, object> jsonInfo = new Dictionary<string, object>();
            jsonInfo.Add("recordId", recordInfo.recordId);
            string jsonText = httpService.createJson("delete", jsonInfo);
            string url = "http://service.example/api/record";

            string r = httpService.post(url, jsonText);

            if (r == null || r.Trim().Length == 0)
            {
                throw new Exception("実況履歴削除に失敗しました。");
            }
            Dictionary<string, object> res = httpService.responseJson(r, "実況履歴削除");
        }

        /// <summary>
        /// Returns null without any request when recordUrl is null; otherwise it returns the path
        /// of the saved file.
        /// </summary>
        public string download(RecordInfo recordInfo)
        {
            if (recordInfo.recordUrl == null)
            {
                return null;
            }
            string profilePath = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);

            // Resolves to <AppData>\DalvoDex\DalvoDex Overlay\download, and the folder is created
            // on first use.
            string localPath = profilePath + @"\DalvoDex\DalvoDex Overlay\download";
            if (!Directory.Exists(localPath))
            {
                Directory.CreateDirectory(localPath);
            }
            string fileName = localPath + "\\" + recordInfo.recordId + ".rpk";


            MemoryStream stream = httpService.get(recordInfo.recordUrl);

            // Rewinds the stream so the copy starts at the first byte, wherever the stream was
            // left.
            stream.Position = 0;
            // FileMode.Create overwrites a file saved earlier for the same recordId.
            FileStream fs = new FileStream(fileName, FileMode.Create);
            try
            {
                // Copies in 1 MiB chunks until Read returns 0.
                byte[] buffer = new byte[1048576];
                int totalReaded = 0;
                int readed = stream.Read(buffer, 0, buffer.Length);
                while (readed != 0)
                {
                    fs.Write(buffer, 0, readed);

                    totalReaded += readed;
                    readed = stream.Read(buffer, 0, buffer.Length);
                }
            }
            finally
            {
                // Each close sits in its own try block, so a failure in one still lets the other
                // run and does not replace an exception thrown by the copy.
                if (stream != null)
                {
                    try
                    {
                        stream.Close();
                    }
                    catch { }
                }
                if (fs != null)
                {
                    try
                    {
                        fs.Flush();
                        fs.Close();
                    }
                    catch { }

                }
            }
            return fileName;
        }

        /// <summary>
        /// 実況履歴を強制削除する
        /// </summary>
        /// <param name="recordInfo">削除する実況履歴</param>
        public void forceDelete(RecordInfo recordInfo)
        {
            // Follows the same request shape as delete, but uses action "forceDelete" and posts to
            // the adminapi record path.
            Dictionary<string, object> jsonInfo = new Dictionary<string, object>();
            jsonInfo.Add("recordId", recordInfo.recordId);
            string jsonText = httpService.createJson("forceDelete", jsonInfo);
            string url = "http://service.example/adminapi/record";

            string r = httpService.post(url, jsonText);

            if (r == null || r.Trim().Length == 0)
            {
                throw new Exception("実況履歴削除に失敗しました。");
            }
            Dictionary<string, object> res = httpService.responseJson(r, "実況履歴削除");
        }
    }
}
