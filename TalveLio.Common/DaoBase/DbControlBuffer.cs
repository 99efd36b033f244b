/*
 * Gathers one lazily created SQL builder per statement kind for a single DbControl, plus a scratch
 * StringBuilder for hand-written SQL. The constructor wraps the control in a TableControl and
 * copies its DbSystem. Each builder property creates its builder on first read, gives it that
 * DbSystem, and returns the same instance afterwards. Builder state such as mapped fields
 * therefore carries over between uses, and callers remap before building new SQL. The truncate
 * builder also receives the control, SQLBufClear empties the shared buffer, and SQL reads that
 * buffer back as a string.
 */
using System.Text;

namespace TalveLio.Common.DaoBase
{
    /// <summary>
    /// 通信用のDAO.SQLを作成するのに利用
    /// </summary>
    public class DbControlBuffer
    {

        /// <summary>
        /// Wraps the control passed to the constructor; its Ctrl is later handed to the truncate
        /// builder.
        /// </summary>
        private TableControl mTableCtrl;

        private SQLStdInsert mSQLStdInsert;
        private SQLStdUpdate mSQLStdUpdate;
        private SQLStdDelete mSQLStdDelete;
        private SQLStdSelect mSQLStdSelect;

        private SQLStdCreate mSQLStdCreate;
        private SQLStdTruncate mSQLStdTruncate;
        private SQLStdDrop mSQLStdDrop;

        private StringBuilder mSQLBuf;

        private DbSystem mDbSystem;

        /// <summary>
        /// 組み立てをするDBコントロールの所属のDBSystemを使います。
        /// </summary>
        /// <param name="ctrl"></param>
        public DbControlBuffer(DbControl ctrl)
        {
            mTableCtrl = new TableControl(ctrl);
            this.mDbSystem = ctrl.DbSystem;
        }

        public SQLStdInsert SQLStdInsert
        {
            get
            {
                if (mSQLStdInsert == null)
                {
                    // The number is passed to the builder constructor, which uses it as the
                    // initial StringBuilder capacity; buffers still grow past it as needed.
                    mSQLStdInsert = new SQLStdInsert(500);
                    mSQLStdInsert.DbSystem = mDbSystem;
                }
                return mSQLStdInsert;
            }
        }

        public SQLStdUpdate SQLStdUpdate
        {
            get
            {
                if (mSQLStdUpdate == null)
                {
                    mSQLStdUpdate = new SQLStdUpdate(500);
                    mSQLStdUpdate.DbSystem = mDbSystem;
                }
                return mSQLStdUpdate;
            }
        }

        public SQLStdDelete SQLStdDelete
        {
            get
            {
                if (mSQLStdDelete == null)
                {
                    // Delete SQL holds only a WHERE list, so a smaller initial capacity of 50 is
                    // used.
                    mSQLStdDelete = new SQLStdDelete(50);
                    mSQLStdDelete.DbSystem = mDbSystem;
                }
                return mSQLStdDelete;
            }
        }

        public SQLStdSelect SQLStdSelect
        {
            get
            {
                if (mSQLStdSelect == null)
                {
                    mSQLStdSelect = new SQLStdSelect(500);
                    mSQLStdSelect.DbSystem = mDbSystem;
                }
                return mSQLStdSelect;
            }
        }

        public SQLStdCreate SQLStdCreate
        {
            get
            {
                if (mSQLStdCreate == null)
                {
                    // Assigned through SQLStdCreate's own DbSystem property, whose setter also
                    // picks the create-table adapter for this system.
                    mSQLStdCreate = new SQLStdCreate(500);
                    mSQLStdCreate.DbSystem = mDbSystem;
                }
                return mSQLStdCreate;
            }
        }

        public SQLStdDrop SQLStdDrop
        {
            get
            {
                if (mSQLStdDrop == null)
                {
                    mSQLStdDrop = new SQLStdDrop();
                    mSQLStdDrop.DbSystem = mDbSystem;
                }
                return mSQLStdDrop;
            }
        }


        public SQLStdTruncate SQLStdTruncate
        {
            get
            {
                if (mSQLStdTruncate == null)
                {
                    mSQLStdTruncate = new SQLStdTruncate();
                    mSQLStdTruncate.DbSystem = mDbSystem;
                    // Unlike the other builders, truncate also gets the DbControl taken from the
                    // table control.
                    mSQLStdTruncate.Ctrl = mTableCtrl.Ctrl;
                }
                return mSQLStdTruncate;
            }
        }

        public TableControl TableCtrl
        {
            get { return mTableCtrl; }
        }

        public StringBuilder SQLBuf
        {
            get
            {
                if (mSQLBuf == null)
                {
                    mSQLBuf = new StringBuilder(512);
                }
                return mSQLBuf;
            }
        }

        /// <summary>
        /// クリア
        /// </summary>
        /// <returns></returns>
        public StringBuilder SQLBufClear()
        {
            // Reading SQLBuf here creates the buffer if needed, so the later uses of mSQLBuf are
            // not null; an already empty buffer is returned untouched.
            if (SQLBuf.Length != 0)
            {
                mSQLBuf.Remove(0, mSQLBuf.Length);
            }
            return mSQLBuf;
        }

        public string SQL
        {
            get { return SQLBuf.ToString(); }
        }
    }
}
