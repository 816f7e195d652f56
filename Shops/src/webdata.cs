/*
 * Downloads one file over WebRequest into memory in 1024-byte chunks and then writes the bytes to
 * targetFolder + file, reporting success as a bool. It raises the static bytesDownloaded event
 * once before reading, after every chunk, and once at the end.
 */
using System;
using System.IO;
using System.Net;

namespace Shops
{
    class webdata
    {
        /// <summary>
        /// Static, so every subscriber receives progress from every download in the process. The
        /// same ByteArgs instance is reused for each raise within one call.
        /// </summary>
        public static event BytesDownloadedEventHandler bytesDownloaded;
       

        public static bool downloadFromWeb(string URL, string file, string targetFolder)
        {
            try
            {
                
                byte[] fileBin = new byte[0];
                WebRequest wRequest;
                WebResponse wResponse;
                Stream sResponse;

                // The file name is appended directly with no separator, so URL and targetFolder
                // must already end with one.
                wRequest = WebRequest.Create(URL + file);
                wResponse = wRequest.GetResponse();
                sResponse = wResponse.GetResponseStream();
                byte[] buffer = new byte[1024];
                // total comes from the response's ContentLength and is reported unchanged in every
                // event.
                int total = (int)wResponse.ContentLength;
                ByteArgs args = new ByteArgs();
                args.downloaded = 0;
                args.total = total;
                if (bytesDownloaded != null)
                    bytesDownloaded(args); //Pass Arguments

                // The whole body is held in memory first, so the target file is created only after
                // the stream has been read to its end.
                MemoryStream memStream = new MemoryStream(); //Writing the data to memory
                while (true)
                {
                    //Reading the response stream    
                    int bytesSize = sResponse.Read(buffer, 0, buffer.Length);
                    if (bytesSize == 0)
                    {

                        //End position
                        args.downloaded = total;
                        args.total = total;
                        if (bytesDownloaded != null)
                            bytesDownloaded(args); //Pass Arguments

                        break;
                    }
                    memStream.Write(buffer, 0, bytesSize);

                    
                        // Each mid-stream event carries the running count of bytes read so far.
                        args.downloaded = (int)memStream.Length;
                        args.total = total;
                        if (bytesDownloaded != null)
                            bytesDownloaded(args); //Pass Arguments
                 
                    

                }
                fileBin = memStream.ToArray();
                sResponse.Close();
                memStream.Close();
                // FileMode.Create replaces any existing file of that name.
                FileStream fStream = new FileStream(targetFolder + file, FileMode.Create);
                fStream.Write(fileBin, 0, fileBin.Length);

                fStream.Close();


                
                return true;
            }

            catch (Exception ex)
            {
                
                // Any exception, whether from the request, the read or the file write, yields
                // false without raising a further event.
                return false;
            }


        }

    }

}
