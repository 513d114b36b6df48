/*
 * Floating form whose closing depends on an auto-close flag. While the flag is off, every close
 * request is refused; while it is on, the form closes itself as soon as it loses activation.
 * FormCreate resets the owner handle, the caption flag and the auto-close flag. Changing the owner
 * handle or the caption flag stores the new value and then rebuilds the native window with
 * RecreateWnd.
 */
namespace FormFloat
{
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TUnitNameAttribute("FormFloat")]
    public class TFrmFloat : LraBaseForm.TAForm
    {
        internal IntPtr m_OwnerWnd;
        internal bool m_AutoClose;
        internal bool FHasCaption;

        /// <summary>
        /// Resets all three fields to their defaults, so a new form starts with auto-close off and
        /// cannot be closed until AutoClose is set to true.
        /// </summary>
        public void FormCreate(object Sender)
        {
            m_OwnerWnd = IntPtr.Zero;
            FHasCaption = false;
            m_AutoClose = false;
        }

        public void FormDeactivate(object Sender)
        {
            if (m_AutoClose)
            {
                Close();
            }
        }

        /// <summary>
        /// Vetoes any close request while AutoClose is false. When it is true, CanClose keeps the
        /// value it arrived with, which lets the Close call in FormDeactivate go through.
        /// </summary>
        public void FormCloseQuery(object Sender, ref bool CanClose)
        {
            if (!m_AutoClose)
            {
                CanClose = false;
            }
        }

        /// <summary>
        /// Recreates the window on every call, even when Value equals the current handle, unlike
        /// SetHasCaption, which skips unchanged values.
        /// </summary>
        internal void SetOwnerWnd([In][THandle] IntPtr Value)
        {
            this.m_OwnerWnd = Value;
            RecreateWnd();
        }

        internal void SetHasCaption([In] bool Value)
        {
            if (FHasCaption != Value)
            {
                FHasCaption = Value;
                RecreateWnd();
            }
        }

        [THandle]
        [Browsable(false)]
        public IntPtr OwnerWnd
        {
            [return: THandle]
            get
            {
                IntPtr result = m_OwnerWnd;
                return result;
            }
            [param: In]
            [param: THandle]
            set
            {
                SetOwnerWnd(value);
            }
        }

        [Browsable(false)]
        public bool HasCaption
        {
            get
            {
                bool result = FHasCaption;
                return result;
            }
            set
            {
                SetHasCaption(value);
            }
        }

        [Browsable(false)]
        public bool AutoClose
        {
            set
            {
                m_AutoClose = value;
            }
            get
            {
                bool result = m_AutoClose;
                return result;
            }
        }


        public TFrmFloat(global::System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }

        [TIdentifierAttribute("CreateNew")]
        public TFrmFloat(global::System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In][DefaultParameterValue(default(TCustomForm.__n0be0df517a220723ab663310))] TCustomForm.__n0be0df517a220723ab663310 Reserved)
            : base(AOwner, Dummy, Reserved)
        {
        }
    }
}
