/*
 * Keeps a reusable byte array for Zip's read loops. Its length is rounded up to a multiple of
 * Addsz and capped at MaxSize. Zip.GetBuffer calls ReSize only when a file is larger than the
 * current array, then reads through the buffer property.
 */
namespace TalveLio.Common.Zip
{
	public class ZipBuffer
	{
		private byte[] buf;
        /// <summary>
        /// 102400 bytes, used both as the default first size and as the rounding step.
        /// </summary>
        public const int DEF_BUFFER_SIZE = 1024 * 100;
        private int mAddsz = DEF_BUFFER_SIZE;
        private int mMaxSize = 1024 * 1024;
        /// <summary>
        /// 標準コンストラクタ
        /// </summary>
        public ZipBuffer()
        {
            Init(DEF_BUFFER_SIZE);
        }
		public ZipBuffer(int buffersz)
		{
            // A request above the 1,048,576 default cap raises the cap. For example, 3,000,000
            // rounds up to 3,072,000, and the raised cap then trims it to 3,000,000.
            mMaxSize = mMaxSize < buffersz ? buffersz : mMaxSize;
            Init(buffersz);
		}
        public ZipBuffer(int buffersz, int addSz)
        {
            mAddsz = addSz;
            mMaxSize = mMaxSize < buffersz ? buffersz : mMaxSize;
            Init(buffersz);
        }
        /// <summary>
        /// variable の初期化
        /// </summary>
        protected virtual void Init(int buffersz)
        {
            // Reallocation is skipped when the array already reaches the cap and the request is at
            // least the cap. Otherwise a new zeroed array replaces the old one, and its contents
            // are lost.
            if (this.buf != null && buffersz >= this.mMaxSize && this.buf.Length >= this.mMaxSize)
            {
                return;
            }
            this.buf = null;
            buf = this.GetBuf(buffersz);
        }
        /// <summary>
        /// Bufferの中身をクリア
        /// </summary>
        public virtual void Initialize()
        {
            System.Array.Clear(buf, 0, buf.Length);
        }
        /// <summary>
        /// バッファサイズの変更
        /// </summary>
        public virtual void ReSize(int buffersz)
        {
            this.Init(buffersz);
            return;
        }
        /// <summary>
        /// 指定バイト単位で領域を取る
        /// </summary>
        protected virtual int GetBufsz(int buffersz)
        {
            int bsz = buffersz;
            if (this.mAddsz > 1)
            {
                bsz = buffersz / this.mAddsz;
                // With Addsz 102400, a request of 150000 becomes 204800, 204800 stays 204800, and
                // 2,000,000 becomes 2,048,000 before the cap trims it. An Addsz of 0 or 1 keeps
                // the request unchanged.
                bsz = ((buffersz % this.mAddsz == 0) ? buffersz : ((bsz + 1) * this.mAddsz));
            }
            if (this.mMaxSize < bsz)
            {
                bsz = this.mMaxSize;
            }
            return bsz;
        }
        /// <summary>
        /// 指定バイト単位で領域を取る
        /// </summary>
        protected byte[] GetBuf(int buffersz)
        {
            return new byte[this.GetBufsz(buffersz)];
        }
        /// <summary>
        /// 容量
        /// </summary>
        public int Length
        {
            get { return buf.Length; }
        }
        /// <summary>
        /// Byte単位 設定、取得
        /// </summary>
        public int Addsz
        {
            get { return mAddsz; }
            set { mAddsz = value; }
        }
        /// <summary>
        /// Byte単位 設定、取得
        /// </summary>
        public int MaxSize
        {
            get { return mMaxSize; }
            set { mMaxSize = value; }
        }
        public byte[] buffer
        {
            get { return buf; }
            set { buf = value; }
        }
    }
}
