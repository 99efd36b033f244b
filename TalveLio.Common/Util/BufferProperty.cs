/*
 * Adds a division size to the ZipBuffer base and keeps the buffer size from falling below it.
 * Every constructor and ReSize go through the two-argument Init, which checks that the buffer size
 * is at least the division size, stores the division size and then calls the base Init(int).
 * GetBufsz applies the same lower bound again to the size the base computes.
 */
using TalveLio.Common.Zip;
using TalveLio.Common.Exceptions;

namespace TalveLio.Common.Util
{
    /// <summary>
    /// ユーティリティー用のバッファ
    /// </summary>
    public class BufferProperty : ZipBuffer
    {
        /// <summary>
        /// Default division size of 30 * 1024 = 30720 bytes, used by the parameterless constructor.
        /// </summary>
        private int mDivsionsz = 30 * 1024;  //分割サイズ

        /// <summary>
        /// 既定コンストラクタ
        /// </summary>
        public BufferProperty()
        {
            Init(DEF_BUFFER_SIZE, mDivsionsz);
        }

        /// <summary>
        /// バッファ指定付きのコンストラクタです。
        /// </summary>
        /// <param name="buffersz">バッファサイズ</param>
        /// <param name="divsionsz">分割サイズ</param>
        public BufferProperty(int buffersz, int divsionsz)
        {
            mDivsionsz = 30 * 1024;
            // Raises the inherited MaxSize to buffersz when it is smaller, before Init runs; e.g.
            // MaxSize 1000 and buffersz 4096 give 4096, while a larger MaxSize is kept.
            MaxSize = MaxSize < buffersz ? buffersz : MaxSize;
            Init(buffersz, divsionsz);
        }

        /// <summary>
        /// バッファ指定付きのコンストラクタです。
        /// </summary>
        /// <param name="buffersz">バッファサイズ</param>
        /// <param name="divsionsz">分割サイズ</param>
        /// <param name="addSz">加算サイズ</param>
        public BufferProperty(int buffersz, int divsionsz, int addSz)
        {
            mDivsionsz = 30 * 1024;
            Addsz = addSz;
            MaxSize = MaxSize < buffersz ? buffersz : MaxSize;
            Init(buffersz, divsionsz);
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="buffersz">バッファサイズ</param>
        /// <param name="divsionsz">分割サイズ</param>
         void Init(int buffersz, int divsionsz)
        {
            // Equal sizes pass: a buffer of 30720 with a division of 30720 is accepted, while
            // 20000 with 30720 throws.
            if( buffersz < divsionsz)
            {
                throw new MainException(ErrorCode.INTERNAL_ERROR, "バッファサイズは、分割サイズ以上の値を指定してください。" +
                                                                   "バッファサイズ=" + buffersz.ToString() +
                                                                   ",分割サイズ=" + divsionsz.ToString());
            }

            // Stored only after the check, so a failed call leaves the previous division size in
            // place.
            mDivsionsz = divsionsz;
            Init(buffersz);
        }

        /// <summary>
        /// バッファを変更を行う
        /// </summary>
        /// <param name="buffersz"></param>
        public override void ReSize(int buffersz)
        {
            // Keeps the current division size, so resizing below it throws.
            Init(buffersz, mDivsionsz);
        }

        /// <summary>
        /// 分割サイズ
        /// </summary>
        public int Divsionsz
        {
            get { return mDivsionsz; }
        }

        protected override int GetBufsz(int buffersz)
        {
            int ret = base.GetBufsz(buffersz);
            // Applies the same lower bound to the size the base returns, not only to the requested
            // size.
            if (ret < mDivsionsz)
            {
                throw new MainException(ErrorCode.INTERNAL_ERROR, "バッファサイズが、分割サイズより小さい。" +
                                                                  "バッファサイズ=" + ret.ToString() +
                                                                  ",分割サイズ=" + mDivsionsz.ToString());
            }

            return ret;
        }
    }
}
