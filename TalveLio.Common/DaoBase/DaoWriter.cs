/*
 * Opens a file for writing and exposes a StreamWriter over it, with a chosen FileMode and
 * encoding. The constructors that take a path open the file at once. Close and Dispose both close
 * the writer and then the underlying stream.
 */
using System.IO;
using System.Text;
using TalveLio.Common.DaoAdapter;

namespace TalveLio.Common.DaoBase
{
    /// <summary>
    ///  ファイル書き出し
    /// </summary>
    public class DaoWriter
    {
        private StreamWriter mWriter;

        private FileStream mFs;

        /// <summary>
        /// When true, Open creates the parent directory first; the constructors open before this
        /// can be set, so only later Open calls use it.
        /// </summary>
        private bool mCreateMode;

        /// <summary>
        /// Mode used by each later Open; Open(file, mode) changes it for this instance from then
        /// on.
        /// </summary>
        private FileMode mTxtFileMode = FileMode.Create;

        public DaoWriter()
        {
        }

        public DaoWriter(string file)
        {
            Open(file, null);
        }

        public DaoWriter(string file, Encoding enc)
        {
            Open(file, enc);
        }

        public DaoWriter(string file, Encoding enc, FileMode mode)
        {
            TxtFileMode = mode;
            Open(file, enc);
        }

        /// <summary>
        /// ファイルパスからのオープン
        ///   Open処理
        ///   UTF8でオープン
        /// </summary>
        virtual public void Open(string file)
        {
            Open(file, null);
        }

        /// <summary>
        /// ファイルパスからのオープン
        ///   Open処理
        ///   UTF8でオープン
        /// </summary>
        virtual public void Open(string file, FileMode mode)
        {
            TxtFileMode = mode;
            Open(file, null);
        }

        public FileMode TxtFileMode
        {
            get
            {
                return mTxtFileMode;
            }
            set
            {
                mTxtFileMode = value;
            }
        }

        public bool CreateMode
        {
            get
            {
                return mCreateMode;
            }
            set
            {
                mCreateMode = value;
            }
        }

        /// <summary>
        /// ファイルパスからのオープン
        ///    Open処理
        /// </summary>
        virtual public void Open(string file, Encoding encoding)
        {
            try
            {
                if (CreateMode)
                {
                    FileInfo finfo = new FileInfo(file);
                    if (!Directory.Exists(finfo.DirectoryName))
                    {
                        Directory.CreateDirectory(finfo.DirectoryName);
                    }
                }

                // Write-only access; Create truncates an existing file, while Append adds to its
                // end.
                mFs = new FileStream(file, TxtFileMode, FileAccess.Write);
                // A null encoding falls back to DaoEncoding.DefEncoding.
                Encoding enc = DaoEncoding.DefEncoding;
                if (encoding != null)
                {
                    enc = encoding;
                }

                mWriter = new StreamWriter(mFs, enc);
            }
            catch (System.Exception e)
            {
                // Any open failure, a missing directory included, surfaces as
                // AdpConnectionException with code DAO_00010.
                throw new AdpConnectionException("DAO_00010", e);
            }
        }

        /// <summary>
        /// BufferData 取り出しプロパティ
        /// </summary>
        public virtual StreamWriter Writer
        {
            get
            {
                // Null until an Open has succeeded.
                if (mWriter == null)
                {
                    throw new AdpConnectionException("DAO_00010", "既にDispose()されました");
                }
                return mWriter;
            }
        }

        void CloseFacade()
        {
            if (mWriter != null)
            {
                // The writer is closed first so that its buffer is flushed into the stream before
                // the stream closes.
                mWriter.Close();
                mWriter.Dispose();
            }

            if (mFs != null)
            {
                mFs.Close();
                mFs.Dispose();
            }
        }

        public virtual void Close()
        {
            CloseFacade();
        }

        public virtual void Dispose()
        {
            CloseFacade();
        }
    }
}
