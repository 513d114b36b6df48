/*
 * Hosts a properties panel whose content depends on the measurement type of the assigned
 * configuration. Setting MsrInfosCfg creates the J2EE, J2EE_SR or SARM sub-frame that matches the
 * type, places it inside ScrollBoxProps, and frees the other two. The configuration, the IsTrans
 * flag and each selected measurement are then passed down to whichever sub-frames exist, so
 * MsrInfosCfg must be set before SetMsr can show anything. FrameShowing tracks the frame that the
 * scroll box resize handler stretches to the box width; after loading, that is this frame itself.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using MsrInfo;
using MsrsTreeItemProps.Units;
using MsrsTreeItemPropsJ2EE;
using MsrsTreeItemPropsJ2EE_SR;
using MsrsTreeItemPropsSARM;

namespace MsrsTreeItemProps {
    [TUnitName("MsrsTreeItemProps")]
    public class TFrameMsrsTreeItemProps : TFrame {
        public Borland.Vcl.TScrollBox ScrollBoxProps;
        internal IMsrInfosCfg FMsrInfosCfg;
	    internal IMsrInfos FMsrInfos;
	    internal bool FIsTrans;
	    internal TFrameMsrsTreeItemPropsJ2EE FFrameJ2EE;
	    internal TFrameMsrsTreeItemPropsJ2EE_SR FFrameJ2EE_SR;
	    internal TFrameMsrsTreeItemPropsSARM FFrameSARM;
	    internal TFrame FFrameShowing;

        /// <summary>
        /// Keeps the showing frame as wide as the scroll box, so its contents follow the box. The
        /// MinWidth constraint set when a sub-frame is created keeps it from shrinking below its
        /// designed width.
        /// </summary>
        public void ScrollBoxPropsResize(object Sender) {
			FFrameShowing.Width = ScrollBoxProps.Width;
        }

        internal void SetMsrInfosCfg([In] IMsrInfosCfg Value) {
            FMsrInfosCfg = Value;
		    if (FMsrInfosCfg != null)
			    FMsrInfos = FMsrInfosCfg.GetMsrInfos();
		    else
			    FMsrInfos = null;
		    // A null Value matches no measurement type, so every sub-frame is freed below.
		    if (FMsrInfosCfg != null && FMsrInfosCfg.GetTreeProps().MsrType == TMsrType.MSRT_J2EE)
		    {
                // An existing sub-frame is kept as it is, so assigning another configuration of
                // the same type neither recreates it nor changes FFrameShowing.
                if (FFrameJ2EE == null) {
				    FFrameJ2EE = new TFrameMsrsTreeItemPropsJ2EE(this);
                    FFrameShowing = FFrameJ2EE;
                    // Records the designed size as the minimum, so stretching to the scroll box
                    // width can only widen the frame.
                    FFrameJ2EE.Constraints.MinWidth = FFrameJ2EE.Width;
                    FFrameJ2EE.Left = 0;
                    FFrameJ2EE.Top = 0;
                    FFrameJ2EE.Constraints.MinWidth = FFrameJ2EE.Width;
                    FFrameJ2EE.Constraints.MinHeight = FFrameJ2EE.Height;
                    FFrameJ2EE.Parent = ScrollBoxProps;
                    FFrameJ2EE.Show();
			    }
		    }
		    else
		    {
			    // FreeAndNil takes its argument by reference as object, so the typed field goes
			    // through a local. FreeAndNil frees the frame, if there is one, and leaves the
			    // local null, which the cast writes back into the field.
			    object FrameObj = FFrameJ2EE;
			    SysUtils.FreeAndNil(ref FrameObj);
			    FFrameJ2EE = FrameObj as TFrameMsrsTreeItemPropsJ2EE;
		    }
		    if (FMsrInfosCfg != null && FMsrInfosCfg.GetTreeProps().MsrType == TMsrType.MSRT_J2EE_SR)
		    {
                if (FFrameJ2EE_SR == null) {
				    FFrameJ2EE_SR = new TFrameMsrsTreeItemPropsJ2EE_SR(this);
                    FFrameShowing = FFrameJ2EE_SR;
                    FFrameJ2EE_SR.Constraints.MinWidth = FFrameJ2EE_SR.Width;
                    FFrameJ2EE_SR.Left = 0;
                    FFrameJ2EE_SR.Top = 0;
                    FFrameJ2EE_SR.Constraints.MinWidth = FFrameJ2EE_SR.Width;
                    FFrameJ2EE_SR.Constraints.MinHeight = FFrameJ2EE_SR.Height;
                    FFrameJ2EE_SR.Parent = ScrollBoxProps;
                    FFrameJ2EE_SR.Show();
			    }
		    }
		    else
		    {
			    object FrameObj = FFrameJ2EE_SR;
			    SysUtils.FreeAndNil(ref FrameObj);
			    FFrameJ2EE_SR = FrameObj as TFrameMsrsTreeItemPropsJ2EE_SR;
		    }
		    if (FMsrInfosCfg != null && FMsrInfosCfg.GetTreeProps().MsrType == TMsrType.MSRT_SARM)
		    {
                if (FFrameSARM == null) {
				    FFrameSARM = new TFrameMsrsTreeItemPropsSARM(this);
                    FFrameShowing = FFrameSARM;
                    FFrameSARM.Constraints.MinWidth = FFrameSARM.Width;
                    FFrameSARM.Left = 0;
                    FFrameSARM.Top = 0;
                    FFrameSARM.Parent = ScrollBoxProps;
                    FFrameSARM.Show();
			    }
		    }
		    else
		    {
			    object FrameObj = FFrameSARM;
			    SysUtils.FreeAndNil(ref FrameObj);
			    FFrameSARM = FrameObj as TFrameMsrsTreeItemPropsSARM;
		    }
            // Runs after the create and free passes, so only the sub-frame matching the current
            // type receives the configuration. The J2EE frame's setter also blanks its fields and
            // reloads its captions.
            if (FFrameJ2EE != null)
                FFrameJ2EE.MsrInfosCfg = Value;
            if (FFrameJ2EE_SR != null)
                FFrameJ2EE_SR.MsrInfosCfg = Value;
            if (FFrameSARM != null)
                FFrameSARM.MsrInfosCfg = Value;
        }

        internal IMsrInfosCfg GetMsrInfosCfg() {
            IMsrInfosCfg a = FMsrInfosCfg;
            return a;
        }

        internal void SetIsTrans([In] bool Value) {
            FIsTrans = Value;
		    if (FFrameJ2EE != null)
                FFrameJ2EE.IsTrans = FIsTrans;
		    if (FFrameJ2EE_SR != null)
                FFrameJ2EE_SR.IsTrans = FIsTrans;
		    if (FFrameSARM != null)
                FFrameSARM.IsTrans = FIsTrans;
        }

        /// <summary>
        /// Gives the resize handler a non-null target once the frame has been loaded from its
        /// stored form, before any sub-frame exists.
        /// </summary>
        protected internal override void Loaded() {
            base.Loaded();
            FFrameShowing = this;
        }

        public TFrameMsrsTreeItemProps(Component AOwner) : base(AOwner) {}

        /// <summary>
        /// Forces the static initializer of the unit class to run before this frame type is first
        /// used.
        /// </summary>
        static TFrameMsrsTreeItemProps() {
            RuntimeHelpers.RunClassConstructor(typeof(Units.MsrsTreeItemProps).TypeHandle);
        }
        /// <summary>
        /// Forwards the selected measurement to each existing sub-frame. With no configuration
        /// assigned there is no sub-frame, and the call does nothing.
        /// </summary>
        public void SetMsr(IMsrInfo Msr)
		    {
		    if (FFrameJ2EE != null)
				    FFrameJ2EE.SetMsr(Msr);
		         if (FFrameJ2EE_SR != null)
		             FFrameJ2EE_SR.SetMsr(Msr);
		         if (FFrameSARM != null)
		             FFrameSARM.SetMsr(Msr);
		    }

        [Browsable(false)]
        public IMsrInfosCfg MsrInfosCfg { get { return GetMsrInfosCfg(); } [param: In] set { SetMsrInfosCfg(value); } }
        [Browsable(false)]
        public bool IsTrans { get { return FIsTrans; } [param: In] set { SetIsTrans(value); } }
        [Browsable(false)]
        public TFrame FrameShowing { get { return FFrameShowing; } }
    }
}
