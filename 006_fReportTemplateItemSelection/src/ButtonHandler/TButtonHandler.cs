/*
 * Adds one button to an editor's property set and wires up a click handler. The button shows an
 * image-list bitmap when a list is supplied and an ellipsis otherwise. The remaining members
 * forward Delphi object-model calls to TObjectHelper, and the class-level ones take a TMeta class
 * reference as Self.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace ButtonHandler
{
    public partial class TButtonHandler
    {
        /// <summary>Class reference of TButtonHandler, passed as Self to its class methods.</summary>
        public class TMeta : Borland.Delphi.TClass
        {
            /// <summary>
            /// Shared class reference that callers pass as Self to static class methods such as
            /// AddButton.
            /// </summary>
            public static readonly TMeta Instance = new TMeta();
            public TMeta()
            {
                // Binds this class reference to the runtime type so that the TObjectHelper class
                // queries resolve to TButtonHandler.
                this.FInstanceTypeHandle = typeof(TButtonHandler).TypeHandle;
            }
        }

        public static cxEdit.TcxEditButton AddButton(
            TButtonHandler.TMeta Self,
            cxEdit.TcxCustomEditProperties aProperties,
            cxEdit.TcxEditButtonClickEvent aOnClickEvent,
            TImageList aImageList,
            int aImageIndex
            )
        {
            // Stays null when no properties are given, so callers must check the result before
            // using the button.
            cxEdit.TcxEditButton result = null;
            if (!(aProperties == null)) {
                result = aProperties.Buttons.Add();
                // The click handler belongs to the property set, not to the button. It serves
                // every button on these properties and replaces any handler assigned before.
                aProperties.OnButtonClick = aOnClickEvent;
                if (!(aImageList == null)) {
                    result.Kind = cxEdit.TcxEditButtonKind.bkGlyph;
                    // Copies the image at aImageIndex from the list into the button's glyph
                    // bitmap.
                    aImageList.GetBitmap(aImageIndex, result.Glyph);
                } else {
                    result.Kind = cxEdit.TcxEditButtonKind.bkEllipsis;
                }
            }
            return result;
        }

        #region Standart methods and props

        public void Free() 
        {
            TObjectHelper.Free(this);
        }
        
        public TClass ClassType() 
        {
            return TObjectHelper.ClassType(this);
        }

        public static string ClassName(TButtonHandler.TMeta Self) {
            return TObjectHelper.ClassName(Self);
        }

        public static bool ClassNameIs(TButtonHandler.TMeta Self, [In] string Name) {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        public static TClass ClassParent(TButtonHandler.TMeta Self) {
            return TObjectHelper.ClassParent(Self);
        }

        public static System.Type ClassInfo(TButtonHandler.TMeta Self) {
            return TObjectHelper.ClassInfo(Self);
        }

        public static bool InheritsFrom(TButtonHandler.TMeta Self, TClass AClass) {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        public static System.Reflection.MemberInfo MethodAddress(TButtonHandler.TMeta Self, [In] string AName) {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        public static string MethodName(TButtonHandler.TMeta Self, System.Reflection.MemberInfo ACode) {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName) 
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message) 
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        #endregion
    }
}
