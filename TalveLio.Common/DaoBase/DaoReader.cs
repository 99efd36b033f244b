/*
 * Opens a text file for reading and hands out its StreamReader until Close is called. Any failure
 * while opening is rethrown as AdpConnectionException with code DAO_00010, and the Reader property
 * throws with the same code once the reader has been closed.
 */
using System.IO;
using System.Text;
using TalveLio.Common.DaoAdapter;

namespace TalveLio.Common.DaoBase
{
    /// <summary>
    ///  ファイル読み込み（DaoWriterの読み込み側）
    /// </summary>
    public class DaoReader
    {
        private StreamReader mReader;

        /// <summary>
        /// ファイルパスからのオープン
        ///   encodingがnullの時は DaoEncoding.DefEncoding
        /// </summary>
        public DaoReader(string file, Encoding encoding)
        {
            try
            {
                // A null encoding falls back to code page 932 through DaoEncoding.DefEncoding.
                mReader = new StreamReader(file, encoding ?? DaoEncoding.DefEncoding);
            }
            catch (System.Exception e)
            {
                // The original exception, such as FileNotFoundException, stays as the inner
                // exception.
                throw new AdpConnectionException("DAO_00010", e);
            }
        }

        /// <summary>
        /// BufferData 取り出しプロパティ
        /// </summary>
        public virtual StreamReader Reader
        {
            get
            {
                if (mReader == null)
                {
                    throw new AdpConnectionException("DAO_00010", "既にClose()されました");
                }
                return mReader;
            }
        }

        public virtual void Close()
        {
            if (mReader != null)
            {
                mReader.Dispose();
                // Clearing the field makes a second Close do nothing and makes Reader throw.
                mReader = null;
            }
        }
    }
}
