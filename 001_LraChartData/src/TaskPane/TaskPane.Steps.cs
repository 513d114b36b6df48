/*
 * Lists task pane steps twice: TSapTaskPaneSteps numbers them 0 to 18, and TSapTaskPaneStepsSet
 * gives each step but tsatNone the bit 1 shifted left by its ordinal, so any set of steps fits in
 * one uint.
 */
using System;
using Borland.Delphi;

namespace TaskPane
{
    [TUnitNameAttribute("TaskPane")]
    public enum TSapTaskPaneSteps : byte
    {
        VirTxView = 0,
        VirTxBd = 1,
        SingleDSBd = 2,
        DSComponentBd = 3,
        DBBd = 4,
        AppBd = 5,
        SysBD = 6,
        InterfaceBD = 7,
        GroupedView = 8,
        /// <summary>
        /// Each edit step sits nine above its view step, from VirTxViewEdit at 9 to GroupedViewEdit
        /// at 17.
        /// </summary>
        VirTxViewEdit = 9,
        VirTxBdEdit = 10,
        SingleDSBdEdit = 11,
        DSComponentBdEdit = 12,
        DBBdEdit = 13,
        AppBdEdit = 14,
        SysBDEdit = 15,
        InterfaceBDEdit = 16,
        GroupedViewEdit = 17,
        tsatNone = 18,
    }

    [TUnitNameAttribute("TaskPane")]
    [Serializable]
    [Flags]
    [TSetElementTypeAttribute(typeof(TSapTaskPaneSteps))]
    public enum TSapTaskPaneStepsSet : uint
    {
        /// <summary>
        /// Example: AppBd is ordinal 5, so its bit is 1 &lt;&lt; 5, which is 32.
        /// </summary>
        VirTxView = 1u,
        VirTxBd = 2u,
        SingleDSBd = 4u,
        DSComponentBd = 8u,
        DBBd = 16u,
        AppBd = 32u,
        SysBD = 64u,
        InterfaceBD = 128u,
        GroupedView = 256u,
        VirTxViewEdit = 512u,
        VirTxBdEdit = 1024u,
        SingleDSBdEdit = 2048u,
        DSComponentBdEdit = 4096u,
        DBBdEdit = 8192u,
        AppBdEdit = 16384u,
        SysBDEdit = 32768u,
        InterfaceBDEdit = 65536u,
        GroupedViewEdit = 131072u,
    }
}
