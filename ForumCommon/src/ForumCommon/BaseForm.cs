/*
 * Windows Forms base form that keeps the handle of the most recently shown form in a 10-byte
 * shared memory block. The block is named after the entry assembly, so every process of that
 * assembly opens the same block. Showing a form saves the stored handle and writes its own handle
 * in its place. Closing a form writes the saved handle back, so when forms close in the reverse
 * order of showing, the earlier form's handle is left in the block.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.IO.MemoryMappedFiles;


namespace ForumCommon
{
    /// <summary>
    /// 基础窗体，将窗口句柄记录到共享内存中
    /// </summary>
    public class BaseForm : Form
    {
        /// <summary>
        /// The handle that was stored when this form was shown, written back on close.
        /// </summary>
        private int _preHandle;
        private MemoryMappedFile _mmf;
        private MemoryMappedViewAccessor _mva;


        /// <summary>
        /// 基础窗体，将窗口句柄记录到共享内存中
        /// </summary>
        public BaseForm()
        {
            Assembly asm = Assembly.GetEntryAssembly();
            string name = "debug_ForumCommon";
            if (asm != null)
            {
                name = asm.FullName;
            }

            // CreateOrOpen reuses a block of this name if one exists. A new block starts zeroed,
            // so the first form shown saves 0.
            _mmf = MemoryMappedFile.CreateOrOpen(name, 10);
            _mva = _mmf.CreateViewAccessor();
        }


        /// <seealso cref="Form.OnShown"/>
        protected override void OnShown(EventArgs e)
        {
            if (_mva.CanRead)
            {
                _preHandle = _mva.ReadInt32(0);
            }

            if (_mva.CanWrite)
            {
                _mva.Write(0, Handle.ToInt32());
            }

            base.OnShown(e);
        }


        /// <seealso cref="Form.OnClosed"/>
        protected override void OnClosed(EventArgs e)
        {
            if (_mva.CanWrite)
            {
                _mva.Write(0, _preHandle);
            }
            base.OnClosed(e);
        }


        /// <seealso cref="Form.Dispose(bool)"/>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _mva.Dispose();
                _mmf.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
