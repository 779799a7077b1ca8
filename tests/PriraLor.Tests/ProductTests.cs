/*
 * Selects each module that DataSrc.GetModuleList reports in the product selection dialog and
 * checks the chipset the dialog fills in and the module type the main form keeps. The dialog is
 * reopened through the private menu handler for every module, and its OK handler runs inside
 * MessageBoxes.During so that message boxes are collected rather than awaited.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace PriraLor.Tests
{
    public class ProductTests
    {
        public ProductTests()
        {
            TestEnv.Init();
        }

        [Fact]
        public void EachProductShowsItsChipsetAndSetsTheModuleType()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                foreach (string module in form.dataSrc.GetModuleList())
                {
                    TestEnv.Call(form, "productsToolStripMenuItem_Click", null, EventArgs.Empty);
                    ProductSelWnd wnd = TestEnv.Field<ProductSelWnd>(form, "productSelWnd");
                    ComboBox cbModule = TestEnv.Field<ComboBox>(wnd, "cbModuleType");
                    // The search starts after item 1.
                    cbModule.SelectedIndex = cbModule.FindStringExact(module, 1);
                    // The chipset box must show the name that DataSrc maps to this module.
                    Assert.Equal(form.dataSrc.GetChsNamePerModType(module), TestEnv.Field<ComboBox>(wnd, "cbChipsetType").Text);

                    MessageBoxes.During(() => TestEnv.Call(wnd, "btOK_Click", null, EventArgs.Empty));
                    MODULE_SEL_TYPE vendor = form.dataSrc.GetChipsetVendor(module);
                    // Modules with command files (a vendor key) reload the menus and become the module type.
                    if (form.dataSrc.GetChipsetVendorFileKey(module) != null)
                        Assert.Equal(vendor, TestEnv.Field<MODULE_SEL_TYPE>(form, "m_ModuleSelType"));
                }
                form.Close();
            }
        }
    }
}
