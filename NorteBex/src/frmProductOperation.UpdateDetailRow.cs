/*
 * Applies a value typed into the grid's input box to a detail row or a product search row. For
 * detail rows it then recalculates the dependent money and quantity columns and pushes the change
 * through parent and child rows linked by OwnerDetailID. Card type 6 rows hand their quantity and
 * price down to their children. Type 7 rows roll their siblings' quantity and value up into their
 * owner. Package rows scale their components by GroupedProducts ratios and spread the package
 * total across them. The other handlers hide the input box when the details list moves or changes
 * selection, show or hide the on-screen keyboard for text items, and resolve typed store and
 * customer codes against the local SQL CE database.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using Resco.Controls.AdvancedList;
using Resco.Controls.OutlookControls;
using System.Drawing.Imaging;
using Customers;
using Sync;

namespace NorteBex
{
    public partial class frmProductOperation : System.Windows.Forms.Form
    {
        /// <summary>
        /// Writes myValue into column myColumn of the row named by the form's edit state
        /// (myActiveList, myEditRowIndex, myEditRowID). The text is checked as a number first. On
        /// the details path the method clamps discount rates and enforces the order quantity limit.
        /// It then writes the value, rebuilds Price, Total, CurrencyTotal, DifferenceQuantity and
        /// OrderClosed, and propagates the change to linked rows. It ends by clearing most of the
        /// edit state.
        /// </summary>
        private void UpdateDetailRow(string myColumn, string myValue)
        {            
            // The column name is compared in lowercased or uppercased form here. A value that does
            // not convert to decimal resets both the value and the input box to "0" and returns
            // focus to the box. It then leaves without touching any row, and this return also
            // skips the edit-state reset at the end of the method.
            if (myColumn.ToLower() == "discountrate1" || myColumn.ToLower() == "discountrate2" || myColumn.ToLower() == "discountrate3"
                || myColumn.ToLower() == "discountrate4" || myColumn.ToLower() == "discountrate5" || myColumn.ToUpper() == "quantity"
                || myColumn.ToUpper() == "price")
            {
                //Eger indirim orani hatali girilirse veri tabani hata veriyordu o orani ekledik.
                try
                {
                    // The converted number is discarded; only whether the conversion succeeds
                    // matters.
                    decimal dcmtemp = Convert.ToDecimal(myValue);
                }
                catch
                {
                    myValue = "0";
                    tbGridInput.Text = "0";
                    tbGridInput.Focus();
                    return;
                }
            }
            // Nothing is written when no row is being edited (index -1) or the value is null or
            // empty; such calls fall through to the edit-state reset below.
            if (myEditRowIndex > -1 && myValue != "" && myValue != null)
            {
                // myValueValid gates the write. myValueNumeric says whether a number is required,
                // which holds for every column except SpecialArea2 when the cbUseNumericSA setting
                // is false.
                bool myValueValid = true;
                bool myValueNumeric = true;
                // Runs the input box's validating handler with a fresh CancelEventArgs; whether
                // that handler sets Cancel is not checked here.
                this.tbGridInput_Validating(tbGridInput, new System.ComponentModel.CancelEventArgs());
                // The setting is read with a default of "True", so SpecialArea2 counts as numeric
                // unless the stored setting says otherwise.
                if (myColumn == "SpecialArea2" && Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbUseNumericSA", "True")) == false)
                    myValueNumeric = false;
                if (myValueNumeric)
                {
                    try
                    {
                        // Rejected text shows a message and skips the write, but still reaches the
                        // edit-state reset at the end.
                        double testit = Convert.ToDouble(myValue);
                    }
                    catch
                    {
                        myValueValid = false;
                        MessageBox.Show("Sadece Sayısal Veri Giriniz!");
                    }
                }

                if (myValueValid)
                {
                    DataRow drNewRow;
                    // On the details path myEditRowID is the primary key passed to Rows.Find. A
                    // missing row gives null, so the block below writes nothing.
                    if (myActiveList == DetailsList)
                    {
                        drNewRow = MasterDS.Tables["Details"].Rows.Find(myEditRowID);
                        // Each discount rate is capped at MaxInputValue; with MaxInputValue 100 a
                        // typed 150 is stored as "100". These comparisons are case-sensitive,
                        // unlike the pre-check at the top.
                        if (myColumn == "DiscountRate1" && Convert.ToDecimal(myValue) > MaxInputValue)
                            myValue = Convert.ToString(MaxInputValue);
                        if (myColumn == "DiscountRate2" && Convert.ToDecimal(myValue) > MaxInputValue)
                            myValue = Convert.ToString(MaxInputValue);
                        if (myColumn == "DiscountRate3" && Convert.ToDecimal(myValue) > MaxInputValue)
                            myValue = Convert.ToString(MaxInputValue);
                        if (myColumn == "DiscountRate4" && Convert.ToDecimal(myValue) > MaxInputValue)
                            myValue = Convert.ToString(MaxInputValue);
                        if (myColumn == "DiscountRate5" && Convert.ToDecimal(myValue) > MaxInputValue)
                            myValue = Convert.ToString(MaxInputValue);
                        // For shipping sell and buy operations with cbBlockQuantity on (default
                        // "True"), a quantity above the row's OrderQuantity is refused. With
                        // OrderQuantity 10, typing 12 shows the message, nulls drNewRow and leaves
                        // the row unchanged.
                        if (myColumn.ToUpper() == "QUANTITY" && (OpType == OperationType.opShippingSell || OpType == OperationType.opShippingBuy))
                        {
                            if (System.Convert.ToBoolean(AppSettings.ReadSettingValue("Master", "cbBlockQuantity", "True")))
                            {
                                if (System.Convert.ToDouble(myValue) > System.Convert.ToDouble(drNewRow["OrderQuantity"]))
                                {
                                    drNewRow = null;
                                    MessageBox.Show("Sipariş Edilen Miktardan Fazlasını Giremezsiniz!");
                                }
                            }
                        }
                        if (drNewRow != null)
                        {
                            // A plain component row (CardType 0 with an owner) cannot have its
                            // quantity edited outside stock inventory. The method returns here and
                            // also skips the edit-state reset.
                            if (OpType != OperationType.opStockInventory && myColumn == "Quantity" && System.Convert.ToInt32(drNewRow["OwnerDetailID"]) != -1 && System.Convert.ToInt32(drNewRow["CardType"]) == 0)
                                return;
                            try
                            {
                                // Setting a discount rate to zero also zeroes the matching
                                // DiscountTotal column, so no old discount amount stays next to a
                                // zero rate.
                                if (myColumn == "DiscountRate1" || myColumn == "DiscountRate2" || myColumn == "DiscountRate3" || myColumn == "DiscountRate4" || myColumn == "DiscountRate5")
                                {
                                    if (Convert.ToDecimal(myValue) == 0)
                                    {
                                        if (myColumn == "DiscountRate1")
                                            drNewRow["DiscountTotal1"] = 0;
                                        if (myColumn == "DiscountRate2")
                                            drNewRow["DiscountTotal2"] = 0;
                                        if (myColumn == "DiscountRate3")
                                            drNewRow["DiscountTotal3"] = 0;
                                        if (myColumn == "DiscountRate4")
                                            drNewRow["DiscountTotal4"] = 0;
                                        if (myColumn == "DiscountRate5")
                                            drNewRow["DiscountTotal5"] = 0;
                                    }
                                }
                                // The catch below is empty, so a value the column rejects is
                                // dropped silently. The recalculation that follows still runs on
                                // the row's existing values.
                                drNewRow[myColumn] = myValue;
                            }
                            catch
                            {
                            }

                            //Detail Localcurrency desteği
                            if (myColumn == "LocalCurrencyValue")
                            {
                                // A new exchange rate is stored in CurrencyList as an "ID=rate"
                                // entry. The entry for this currency is replaced if it exists;
                                // otherwise one is appended. The rate is then copied to every
                                // child row.
                                String myCurrencyID = System.Convert.ToString(drNewRow["CurrencyID"]);
                                int myIndex = CurrencyList.IndexOfName(myCurrencyID);
                                String myNewValue = CurrencyList.Values(myCurrencyID);
                                if (myIndex == -1)
                                    CurrencyList.Append(myCurrencyID + '=' + System.Convert.ToString(System.Convert.ToDouble(myValue)));
                                else
                                    CurrencyList[myIndex] = myCurrencyID + '=' + System.Convert.ToString(System.Convert.ToDouble(myValue));

                                // Each child takes the parent's CurrencyID and rate. When that
                                // currency is the local one, the child's Price is PriceCurrency
                                // divided by the rate; otherwise it is multiplied. For example,
                                // PriceCurrency 10 at rate 2 in a foreign currency gives Price 20,
                                // and Quantity 3 then gives Total 60.
                                foreach (DataRow item in MasterDS.Tables["Details"].Rows)
                                {
                                    if (System.Convert.ToInt32(item["OwnerDetailID"]) == System.Convert.ToInt32(drNewRow["ID"]))
                                    {
                                        item["CurrencyID"] = System.Convert.ToInt32(drNewRow["CurrencyID"]);
                                        item["LocalCurrencyValue"] = System.Convert.ToDouble(drNewRow["LocalCurrencyValue"]);

                                        if (System.Convert.ToInt32(drNewRow["CurrencyID"]) == frmMain.LocalCurrencyID)
                                        {
                                            item["Price"] = myRound(System.Convert.ToDouble(item["PriceCurrency"]) / System.Convert.ToDouble(item["LocalCurrencyValue"]), PriceDigitCount);
                                            item["Total"] = myRound(System.Convert.ToDouble(item["Quantity"]) * System.Convert.ToDouble(item["Price"]), 2);
                                        }
                                        else
                                        {
                                            item["Price"] = myRound(System.Convert.ToDouble(item["PriceCurrency"]) * System.Convert.ToDouble(item["LocalCurrencyValue"]), PriceDigitCount);
                                            item["Total"] = myRound(System.Convert.ToDouble(item["Quantity"]) * System.Convert.ToDouble(item["Price"]), 2);
                                        }
                                    }
                                }
                            }
                            // A typed Price is first turned into PriceCurrency at the line's rate so
                            // the rebuild below keeps it; without this the next line would overwrite
                            // the entry with the old currency price.
                            if (myColumn == "Price")
                                drNewRow["PriceCurrency"] = System.Convert.ToDouble(drNewRow["Price"]) / System.Convert.ToDouble(drNewRow["LocalCurrencyValue"]);
                            // Price is rebuilt as PriceCurrency times LocalCurrencyValue, rounded
                            // to PriceDigitCount, and the totals are rounded to 2 places.
                            // PriceCurrency 5, rate 30 and Quantity 4 give Price 150, Total 600
                            // and CurrencyTotal 20.
                            drNewRow["Price"] = myRound(System.Convert.ToDouble(drNewRow["PriceCurrency"]) * System.Convert.ToDouble(drNewRow["LocalCurrencyValue"]), PriceDigitCount);
                            drNewRow["Total"] = myRound(System.Convert.ToDouble(drNewRow["Quantity"]) * System.Convert.ToDouble(drNewRow["Price"]), 2);
                            drNewRow["CurrencyTotal"] = myRound(System.Convert.ToDouble(drNewRow["Quantity"]) * System.Convert.ToDouble(drNewRow["PriceCurrency"]), 2);
                            // DifferenceQuantity is what is still open on the order. OrderQuantity
                            // 10 with Quantity 10 gives 0 and OrderClosed 1, while Quantity 7
                            // leaves 3 open and OrderClosed 0.
                            drNewRow["DifferenceQuantity"] = System.Convert.ToDouble(drNewRow["OrderQuantity"]) - System.Convert.ToDouble(drNewRow["Quantity"]);
                            if (System.Convert.ToDouble(drNewRow["DifferenceQuantity"]) <= 0)
                                drNewRow["OrderClosed"] = 1;
                            else
                                drNewRow["OrderClosed"] = 0;

                            // Quantity edits adjust the quantities of linked rows by card type;
                            // prices are redistributed in the later block.
                            if (myColumn == "Quantity")
                            {
                                // Only a positive quantity passes the row ID to
                                // HightlightShippingRows.
                                if (System.Convert.ToDouble(drNewRow["Quantity"]) > 0)
                                    HightlightShippingRows(System.Convert.ToInt32(drNewRow["ID"]));
                                // CardType 6 splits the parent quantity evenly over its children,
                                // so Quantity 9 with 3 children gives each child 3. With no
                                // children nothing changes, which also avoids a division by zero.
                                if (OpType != OperationType.opStockInventory && System.Convert.ToInt32(drNewRow["CardType"]) == 6) //Dagilim ise
                                {
                                    int myItemCount = 0;
                                    foreach (DataRow dtRow in MasterDS.Tables["Details"].Rows)
                                    {
                                        if (System.Convert.ToInt32(dtRow["OwnerDetailID"]) == System.Convert.ToInt32(drNewRow["ID"]))
                                            myItemCount++;
                                    }
                                    if (myItemCount > 0)
                                    {
                                        foreach (DataRow dtRow in MasterDS.Tables["Details"].Rows)
                                        {
                                            if (System.Convert.ToInt32(dtRow["OwnerDetailID"]) == System.Convert.ToInt32(drNewRow["ID"]))
                                                dtRow["Quantity"] = System.Convert.ToDouble(drNewRow["Quantity"]) / myItemCount;
                                        }
                                    }
                                }
                                // CardType 7 sums the quantities of every row that shares this
                                // row's owner, this row included, and writes the sum to the owner.
                                // Siblings at 2, 3 and 5 give the owner 10.
                                if (OpType != OperationType.opStockInventory && System.Convert.ToInt32(drNewRow["CardType"]) == 7) //Eş Dagilim ise
                                {
                                    double myItemCount = 0;
                                    foreach (DataRow dtRow in MasterDS.Tables["Details"].Rows)
                                    {
                                        if (System.Convert.ToInt32(dtRow["OwnerDetailID"]) == System.Convert.ToInt32(drNewRow["OwnerDetailID"]))
                                            myItemCount = myItemCount + System.Convert.ToDouble(dtRow["Quantity"]);
                                    }
                                    DataRow drOwner = MasterDS.Tables["Details"].Rows.Find(System.Convert.ToInt32(drNewRow["OwnerDetailID"]));
                                    if (drOwner != null)
                                        drOwner["Quantity"] = myItemCount;
                                }
                                // A package scales each component by its GroupedProducts ratio and
                                // prices itself from the components' value. Take parent Quantity
                                // 2, component A with ratio 3 and Price 5, and component B with
                                // ratio 1 and Price 10. The quantities become 6 and 2, the set
                                // total is 30 + 20 = 50, and the package Price becomes 25.
                                if (OpType != OperationType.opStockInventory && System.Convert.ToInt32(drNewRow["CardType"]) == (int)StockCardTypeConstants.scPackage)//Set ise
                                {
                                    int myItemCount = 0;
                                    double mySetTotal = 0;
                                    foreach (DataRow dtRow in MasterDS.Tables["Details"].Rows)
                                    {
                                        if (System.Convert.ToInt32(dtRow["OwnerDetailID"]) == System.Convert.ToInt32(drNewRow["ID"]))
                                            myItemCount++;
                                    }
                                    if (myItemCount > 0)
                                    {
                                        foreach (DataRow dtRow in MasterDS.Tables["Details"].Rows)
                                        {
                                            if (System.Convert.ToInt32(dtRow["OwnerDetailID"]) == System.Convert.ToInt32(drNewRow["ID"]))
                                            {
                                                // A component with no GroupedProducts row, or with a
                                                // null quantity there, keeps its quantity and is
                                                // left out of the set total. Its own totals are
                                                // still recomputed.
                                                object objTempValue = DB.ExecuteScalar("select Quantity from GroupedProducts Where SubProductID = " + System.Convert.ToString(dtRow["ProductID"]) + " AND MainProductID = " + System.Convert.ToString(drNewRow["ProductID"]));
                                                if (objTempValue != null && objTempValue != System.DBNull.Value)
                                                {
                                                    dtRow["Quantity"] = System.Convert.ToDouble(drNewRow["Quantity"]) * System.Convert.ToDouble(objTempValue);
                                                    mySetTotal = mySetTotal + System.Convert.ToDouble(dtRow["Quantity"]) * System.Convert.ToDouble(dtRow["Price"]);
                                                }
                                                dtRow["Total"] = myRound(System.Convert.ToDouble(dtRow["Quantity"]) * System.Convert.ToDouble(dtRow["Price"]), 2);
                                                dtRow["CurrencyTotal"] = myRound(System.Convert.ToDouble(dtRow["Quantity"]) * System.Convert.ToDouble(dtRow["PriceCurrency"]), 2);
                                            }
                                        }
                                        // If no component added any value, the package keeps its
                                        // own Price.
                                        if (mySetTotal > 0)
                                            drNewRow["Price"] = mySetTotal / System.Convert.ToDouble(drNewRow["Quantity"]);
                                        // The package totals are recomputed from its possibly new
                                        // Price and its unchanged PriceCurrency.
                                        drNewRow["Total"] = myRound(System.Convert.ToDouble(drNewRow["Quantity"]) * System.Convert.ToDouble(drNewRow["Price"]), 2);
                                        drNewRow["CurrencyTotal"] = myRound(System.Convert.ToDouble(drNewRow["Quantity"]) * System.Convert.ToDouble(drNewRow["PriceCurrency"]), 2);
                                    }
                                }
                                // When a component's quantity changes, its package owner's Price
                                // becomes the components' summed Quantity × Price divided by the
                                // owner's Quantity. Owners of other card types are not touched
                                // here.
                                if (OpType != OperationType.opStockInventory && System.Convert.ToInt32(drNewRow["OwnerDetailID"]) != -1 && System.Convert.ToInt32(drNewRow["CardType"]) == 0)//Eş Dagilim -> Qty değişti fakat Set için Total etkileniyor.Set Grid Onu Belirtiyor.
                                {
                                        //Eğer Eş Dağılım Yaptım, Eşdağılım Set Olarak Ayrılırsa Bu Algoritma Çalışır.
                                        DataRow drOwner = MasterDS.Tables["Details"].Rows.Find(System.Convert.ToInt32(drNewRow["OwnerDetailID"]));
                                        if (drOwner != null && System.Convert.ToInt32(drOwner["CardType"]) == (int)StockCardTypeConstants.scPackage)
                                        {
                                            double mySetTotal = 0;
                                            foreach (DataRow dtRow in MasterDS.Tables["Details"].Rows)
                                            {
                                                if (System.Convert.ToInt32(dtRow["OwnerDetailID"]) == System.Convert.ToInt32(drOwner["ID"]))
                                                    mySetTotal = mySetTotal + System.Convert.ToDouble(dtRow["Quantity"]) * System.Convert.ToDouble(dtRow["Price"]);
                                            }
                                            if (mySetTotal > 0)
                                                drOwner["Price"] = mySetTotal / System.Convert.ToDouble(drOwner["Quantity"]);
                                        }
                                }
                            }
                            // Price, PriceCurrency and Quantity edits then move money values
                            // between linked rows, by card type and never for stock inventory.
                            if (myColumn == "Price" || myColumn == "PriceCurrency" || myColumn == "Quantity")
                            {
                                if (OpType != OperationType.opStockInventory && System.Convert.ToInt32(drNewRow["CardType"]) == 6) //Dagilim ise
                                {
                                    foreach (DataRow dtRow in MasterDS.Tables["Details"].Rows)
                                    {
                                        if (System.Convert.ToInt32(dtRow["OwnerDetailID"]) == System.Convert.ToInt32(drNewRow["ID"]))
                                        {
                                            // Each CardType 6 child takes the parent's Price as
                                            // its PriceCurrency, and its own rate turns that into
                                            // its Price. With parent Price 20 and a child rate of
                                            // 1.5, the child ends with PriceCurrency 20 and Price
                                            // 30.
                                            dtRow["Price"] = drNewRow["Price"];
                                            dtRow["PriceCurrency"] = dtRow["Price"];
                                            dtRow["Price"] = myRound(System.Convert.ToDouble(dtRow["PriceCurrency"]) * System.Convert.ToDouble(dtRow["LocalCurrencyValue"]), PriceDigitCount);
                                            dtRow["Total"] = myRound(System.Convert.ToDouble(dtRow["Quantity"]) * System.Convert.ToDouble(dtRow["Price"]), 2);
                                            dtRow["CurrencyTotal"] = myRound(System.Convert.ToDouble(dtRow["Quantity"]) * System.Convert.ToDouble(dtRow["PriceCurrency"]), 2);
                                        }
                                    }
                                }
                                // An equal-distribution child rolls its siblings' value up into
                                // the owner. A Price edit sums Quantity × Price, while
                                // PriceCurrency and Quantity edits sum Quantity × PriceCurrency.
                                // The owner is left alone when the sum is not positive.
                                if (OpType != OperationType.opStockInventory && System.Convert.ToInt32(drNewRow["CardType"]) == 7 && System.Convert.ToInt32(drNewRow["OwnerDetailID"]) != -1) //Eş Dagilim ise
                                {
                                    double myDoubleValue = 0;
                                    foreach (DataRow dtRow in MasterDS.Tables["Details"].Rows)
                                    {
                                        if (System.Convert.ToInt32(dtRow["OwnerDetailID"]) == System.Convert.ToInt32(drNewRow["OwnerDetailID"]))
                                        {
                                            if (myColumn == "Price")
                                                myDoubleValue = myDoubleValue + System.Convert.ToDouble(dtRow["Quantity"]) * System.Convert.ToDouble(dtRow["Price"]);
                                            else
                                                myDoubleValue = myDoubleValue + System.Convert.ToDouble(dtRow["Quantity"]) * System.Convert.ToDouble(dtRow["PriceCurrency"]);
                                        }
                                    }
                                    DataRow drOwner = MasterDS.Tables["Details"].Rows.Find(System.Convert.ToInt32(drNewRow["OwnerDetailID"]));
                                    if (drOwner != null && myDoubleValue > 0)
                                    {
                                        if (myColumn == "Price")
                                        {
                                            // When Price was edited, the owner's local price is
                                            // the total over its quantity, and its currency price
                                            // is that price over the owner's rate.
                                            drOwner["Price"] = myRound(myDoubleValue / System.Convert.ToDouble(drOwner["Quantity"]), PriceDigitCount);
                                            drOwner["PriceCurrency"] = myRound(myDoubleValue / System.Convert.ToDouble(drOwner["Quantity"]) / System.Convert.ToDouble(drOwner["LocalCurrencyValue"]), PriceDigitCount);
                                        }
                                        else
                                        {
                                            // Currency-side edits set the owner's PriceCurrency to
                                            // the sum over its Quantity and derive Price from the
                                            // owner's rate without rounding. A sum of 100 over
                                            // Quantity 4 gives PriceCurrency 25, and at rate 2
                                            // that makes Price 50.
                                            drOwner["PriceCurrency"] = myRound(myDoubleValue / System.Convert.ToDouble(drOwner["Quantity"]), PriceDigitCount);
                                            drOwner["Price"] = System.Convert.ToDouble(drOwner["PriceCurrency"]) * System.Convert.ToDouble(drOwner["LocalCurrencyValue"]);
                                        }
                                        // The owner's totals come from whichever prices were just
                                        // set, rounded to 2 places.
                                        drOwner["Total"] = myRound(System.Convert.ToDouble(drOwner["Quantity"]) * System.Convert.ToDouble(drOwner["Price"]), 2);
                                        drOwner["CurrencyTotal"] = myRound(System.Convert.ToDouble(drOwner["Quantity"]) * System.Convert.ToDouble(drOwner["PriceCurrency"]), 2);
                                    }
                                }
                                // A package spreads its total over its components in proportion to
                                // each one's value. The first pass counts components and sums
                                // Quantity × price, using Price or PriceCurrency according to the
                                // edited column. For a Quantity edit that price stays 0, so
                                // mbNoSetMoneyGiven stays true.
                                if (OpType != OperationType.opStockInventory && System.Convert.ToInt32(drNewRow["CardType"]) == (int)StockCardTypeConstants.scPackage)//Set ise
                                {
                                    int myItemCount = 0;
                                    double mySetTotalQuantity = 0;
                                    double myDoubleValue = 0;
                                    double myPosValue = 0;
                                    double myDblMoney = 0;
                                    bool mbNoSetMoneyGiven = true;
                                    foreach (DataRow dtRow in MasterDS.Tables["Details"].Rows)
                                    {
                                        if (System.Convert.ToInt32(dtRow["OwnerDetailID"]) == System.Convert.ToInt32(drNewRow["ID"]))
                                        {
                                            myItemCount++;
                                            if (myColumn == "Price")
                                                myDblMoney = System.Convert.ToDouble(dtRow["Price"]);
                                            if (myColumn == "PriceCurrency")
                                                myDblMoney = System.Convert.ToDouble(dtRow["PriceCurrency"]);
                                            myDoubleValue = myDoubleValue + System.Convert.ToDouble(dtRow["Quantity"]) * myDblMoney;
                                            if (myDblMoney > 0)
                                                mbNoSetMoneyGiven = false;
                                        }
                                    }
                                    // The rounded sum is the denominator for every component's
                                    // share in the next pass.
                                    myDoubleValue = myRound(myDoubleValue, 2);

                                    foreach (DataRow dtRow in MasterDS.Tables["Details"].Rows)
                                    {
                                        if (System.Convert.ToInt32(dtRow["OwnerDetailID"]) == System.Convert.ToInt32(drNewRow["ID"]))
                                        {
                                            if (myColumn == "Price")
                                                myDblMoney = System.Convert.ToDouble(dtRow["Price"]);
                                            if (myColumn == "PriceCurrency")
                                                myDblMoney = System.Convert.ToDouble(dtRow["PriceCurrency"]);
                                            // Each share is a percentage. With no priced
                                            // components the split is even, so 4 components get 25
                                            // each. Otherwise a share is the component's value
                                            // over the sum, so values 30 and 10 out of 40 give 75
                                            // and 25.
                                            if (mbNoSetMoneyGiven)
                                                myPosValue = 100 / myItemCount;
                                            else
                                                myPosValue = 100 * (System.Convert.ToDouble(dtRow["Quantity"]) * myDblMoney) / myDoubleValue;
                                            // A Price edit gives the component its share of the
                                            // package Total: Total 200 at share 75 gives 150. A
                                            // component Quantity of 3 then makes its Price 50, and
                                            // its PriceCurrency is that Price divided by its own
                                            // rate.
                                            if (myColumn == "Price")
                                            {
                                                mySetTotalQuantity = System.Convert.ToDouble(drNewRow["Total"]) * myPosValue / 100;
                                                dtRow["Price"] = mySetTotalQuantity / System.Convert.ToDouble(dtRow["Quantity"]);
                                                dtRow["PriceCurrency"] = System.Convert.ToDouble(dtRow["Price"]) / System.Convert.ToDouble(dtRow["LocalCurrencyValue"]); ;
                                            }
                                            // A PriceCurrency edit works the same way from the
                                            // package CurrencyTotal, deriving Price by multiplying
                                            // by the rate. A Quantity edit changes neither price
                                            // and only refreshes the totals below.
                                            if (myColumn == "PriceCurrency")
                                            {
                                                mySetTotalQuantity = System.Convert.ToDouble(drNewRow["CurrencyTotal"]) * myPosValue / 100;
                                                dtRow["PriceCurrency"] = mySetTotalQuantity / System.Convert.ToDouble(dtRow["Quantity"]);
                                                dtRow["Price"] = System.Convert.ToDouble(dtRow["PriceCurrency"]) * System.Convert.ToDouble(dtRow["LocalCurrencyValue"]);
                                            }
                                            dtRow["Total"] = myRound(System.Convert.ToDouble(dtRow["Quantity"]) * System.Convert.ToDouble(dtRow["Price"]), 2);
                                            dtRow["CurrencyTotal"] = myRound(System.Convert.ToDouble(dtRow["Quantity"]) * System.Convert.ToDouble(dtRow["PriceCurrency"]), 2);
                                        }
                                    }
                                }
                                // A component whose Price or PriceCurrency changed recomputes the
                                // same column on its package owner: the components' summed value
                                // over the owner's Quantity. The owner's totals follow. For a
                                // Quantity edit the sum stays 0 and the owner is unchanged.
                                if (OpType != OperationType.opStockInventory && System.Convert.ToInt32(drNewRow["OwnerDetailID"]) != -1 && System.Convert.ToInt32(drNewRow["CardType"]) == 0)//Eş Dagilim -> Fiyat Değişikliğinde Set Toplam Tutar Etkilenecegi Icin Bu Algoritma Calistiriliyor.Set Grid Onu Belirtiyor.
                                {
                                    //Eğer Eş Dağılım Yaptım, Eşdağılım Set Olarak Ayrılırsa Bu Algoritma Çalışır.
                                    DataRow drOwner = MasterDS.Tables["Details"].Rows.Find(System.Convert.ToInt32(drNewRow["OwnerDetailID"]));
                                    if (drOwner != null && System.Convert.ToInt32(drOwner["CardType"]) == (int)StockCardTypeConstants.scPackage)
                                    {
                                        double mySetTotalValue = 0;
                                        foreach (DataRow dtRow in MasterDS.Tables["Details"].Rows)
                                        {
                                            if (System.Convert.ToInt32(dtRow["OwnerDetailID"]) == System.Convert.ToInt32(drOwner["ID"]))
                                            {
                                                if (myColumn == "Price")
                                                    mySetTotalValue = mySetTotalValue + System.Convert.ToDouble(dtRow["Quantity"]) * System.Convert.ToDouble(dtRow["Price"]);
                                                if (myColumn == "PriceCurrency")
                                                    mySetTotalValue = mySetTotalValue + System.Convert.ToDouble(dtRow["Quantity"]) * System.Convert.ToDouble(dtRow["PriceCurrency"]);
                                            }
                                        }
                                        if (mySetTotalValue > 0)
                                        {
                                            if (myColumn == "Price")
                                                drOwner["Price"] = mySetTotalValue / System.Convert.ToDouble(drOwner["Quantity"]);
                                            if (myColumn == "PriceCurrency")
                                                drOwner["PriceCurrency"] = mySetTotalValue / System.Convert.ToDouble(drOwner["Quantity"]);
                                            drOwner["Total"] = myRound(System.Convert.ToDouble(drOwner["Quantity"]) * System.Convert.ToDouble(drOwner["Price"]), 2);
                                            drOwner["CurrencyTotal"] = myRound(System.Convert.ToDouble(drOwner["Quantity"]) * System.Convert.ToDouble(drOwner["PriceCurrency"]), 2);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // On the search-result path the row is found by scanning for a ProductID equal
                    // to myEditRowID. The raw value is written without any of the detail
                    // recalculation. myEditRowIndex is added to ProductIDList as text only once,
                    // so repeated edits of the same row do not duplicate it.
                    if (myActiveList == ProductSearchResultList)
                    {
                        drNewRow = FindRow(MasterDS.Tables["ProductSearchResult"], "ProductID", System.Convert.ToInt32(myEditRowID));
                        if (drNewRow != null)
                        {
                            drNewRow[myColumn] = myValue;
                            if (ProductIDList.IndexOf(Convert.ToString(myEditRowIndex)) == -1)
                                ProductIDList.Add(Convert.ToString(myEditRowIndex));
                        }
                    }
                }
            }
            // Clearing the edit state ends the edit. Every path reaches this point except the two
            // early returns above.
            myEditRowIndex = -1;
            myEditColumn = "";
            myValueChanged = false;
        }
        
        /// <summary>
        /// Scans the rows in order and returns the first row whose inField, converted to int,
        /// equals inKey. It returns null when nothing matches or the table is empty. Unlike
        /// Rows.Find, it needs no primary key on the column.
        /// </summary>
        private DataRow FindRow(DataTable inTable, String inField, int inKey)
        {
            DataRow retRow = null;
            if (inTable.Rows.Count > 0)
            {
                for (int i = 0; i < inTable.Rows.Count; i++)
                {
                    if (System.Convert.ToInt32(inTable.Rows[i][inField]) == inKey)
                    {
                        retRow = inTable.Rows[i];
                        break;
                    }
                }
            }
            return retRow;
        }
        /// <summary>
        /// Any selection change hides the input box. LastActiveRow follows the row that became
        /// selected and is cleared when a row is deselected.
        /// </summary>
        private void DetailsList_RowSelect(object sender, RowEventArgs e)
        {
            tbGridInput.Visible = false;
            if (e.DataRow.Selected)
                LastActiveRow = e.DataRow;
            else
                LastActiveRow = null;
        }

        /// <summary>
        /// The input box is hidden whenever the list scrolls.
        /// </summary>
        private void DetailsList_Scroll(object sender, EventArgs e)
        {
            tbGridInput.Visible = false;
        }

        /// <summary>
        /// Combo items open their drop-down as soon as they get focus, and text items bring up the
        /// on-screen keyboard.
        /// </summary>
        private void MasterView_ItemGotFocus(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            if (e.item is Resco.Controls.DetailView.ItemComboBox)
                ((Resco.Controls.DetailView.ItemComboBox)e.item).DroppedDown = true;

            if (e.item is Resco.Controls.DetailView.ItemTextBox)
                ToggleKeyboard(true, false);
        }

        /// <summary>
        /// Nothing runs while FormClosing is set. Otherwise the keyboard is hidden for text items,
        /// and a non-empty store or customer code is looked up so the paired name item shows the
        /// record found.
        /// </summary>
        private void MasterView_ItemLostFocus(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            if (!FormClosing)
            {
                //Sipariş Altı İşlemleri İçin
                if (e.item is Resco.Controls.DetailView.ItemTextBox)
                    ToggleKeyboard(false, false);
                // Each store code item has a paired name item whose Value holds the store ID and
                // whose Text holds its name.
                if (e.item.Text != "" && (e.item.Name == "StoreOutCode" || e.item.Name == "StoreInCode" || e.item.Name == "StoreCode"))
                {
                    string StoreName = "";
                    switch (e.item.Name)
                    {
                        case "StoreOutCode":
                            StoreName = "StoreOutName";
                            break;
                        case "StoreInCode":
                            StoreName = "StoreInName";
                            break;
                        case "StoreCode":
                            StoreName = "StoreName";
                            break;
                    }
                    string strCode = e.item.Text;
                    // Only the first "\r\n" in the typed code is removed before the lookup.
                    if (strCode.IndexOf("\r\n") > -1)
                        strCode = strCode.Remove(strCode.IndexOf("\r\n"), 2);
                    SqlCeCommand tmpCmd = new SqlCeCommand();
                    try
                    {
                        tmpCmd.Connection = frmMain.DBConnection;
                        tmpCmd.CommandText = "SELECT ID, Name FROM Stores WHERE Code = @Code";
                        tmpCmd.Parameters.AddWithValue("@Code", strCode);
                        SqlCeDataReader rs = tmpCmd.ExecuteReader();
                        // The first matching store fills the name item.
                        if (rs.Read())
                        {
                            MasterView.Items[StoreName].Value = rs.GetInt32(0);
                            MasterView.Items[StoreName].Text = rs.GetString(1);
                        }
                        else
                        {
                            // An unknown code shows a message and resets the name item to -1 with
                            // the placeholder text.
                            MessageBox.Show("Depo Kodu Bulunamadı!");
                            MasterView.Items[StoreName].Value = -1;
                            MasterView.Items[StoreName].Text = "---------- Depo Seçiniz ----------";
                        }
                        // The reader is closed on both branches, and the command is disposed in
                        // the finally block even if the query throws.
                        rs.Close();
                        rs.Dispose();
                    }
                    finally
                    {
                        tmpCmd.Dispose();
                    }
                }
                if (e.item.Name == "CustomerCode" && e.item.Text != "")
                {
                    // The customer can only change while the document has no detail rows;
                    // otherwise the message at the end refuses the change.
                    if (MasterDS.Tables["Details"].Rows.Count == 0)
                    {
                        string strCode = e.item.Text;
                        if (strCode.IndexOf("\r\n") > -1)
                            strCode = strCode.Remove(strCode.IndexOf("\r\n"), 2);
                        SqlCeCommand tmpCmd = new SqlCeCommand();
                        try
                        {
                            tmpCmd.Connection = frmMain.DBConnection;
                            tmpCmd.CommandText = "SELECT Customers.ID, Customers.Name, Customers.BuyPriceGroupID, Customers.SellPriceGroupID, Customers.GeneralDiscount, " +
                                "Customers.LoanLimit, Customers.LoanAction, Customers.BuyPRPlanID, Customers.SellPRPlanID, Customers.CurrencyID " +
                                "FROM Customers WHERE Customers.Code = @Code";
                            tmpCmd.Parameters.AddWithValue("@Code", strCode);
                            SqlCeDataReader rs = tmpCmd.ExecuteReader();
                            if (rs.Read())
                            {
                                // A found customer sets lastSelectedCustomerId, the name item and
                                // both price group IDs.
                                lastSelectedCustomerId = rs.GetInt32(0);
                                MasterView.Items["CustomerName"].Value = rs.GetInt32(0);
                                MasterView.Items["CustomerName"].Text = rs.GetString(1);
                                BuyPriceGroupID = rs.GetInt32(2);
                                SellPriceGroupID = rs.GetInt32(3);
                                object custCurVal = MasterDS.Tables["CustomerSearchResult"] == null ? null : MasterDS.Tables["CustomerSearchResult"].Rows[CustomerSearchResultList.ActiveRowIndex]["CustomerCurrencyID"];
                                // The customer currency defaults to the local currency and is
                                // replaced only when the customer's CurrencyID column is not null.
                                // Its symbol is then loaded, and its ID and current rate go to the
                                // summary view.
                                CustomerCurrencyID = frmMain.LocalCurrencyID;
                                if (!rs.IsDBNull(9))
                                    CustomerCurrencyID = rs.GetInt32(9);
                                CustomerCurrencySymbol = (string)DB.ExecuteScalar("SELECT Symbol FROM Currencies WHERE (ID = " + Convert.ToString(CustomerCurrencyID) + ")");
                                SummaryView.Items["CurrentCurrency"].Value = CustomerCurrencyID;
                                SummaryView.Items["CurrentCurrencyValue"].Value = GetCurrency(CustomerCurrencyID);
                                try
                                {
                                    //Detay Ekranlarındaki master doldurma işlemleri için plan birleştirimi
                                    switch (OpType)
                                    {
                                        // Purchase-side operations take the customer's buy price
                                        // plan (column 7) and sales-side ones its sell plan
                                        // (column 8). Other operation types leave the plan as it
                                        // was. Any exception here is swallowed, so a failed plan
                                        // read does not stop the customer load.
                                        case OperationType.opPurchaseOrder:
                                        case OperationType.opPurchaseInvoice:
                                        case OperationType.opSalesInvoiceReturn:
                                        case OperationType.opPurchaseWayBill:
                                        case OperationType.opSalesWayBillReturn:
                                        case OperationType.opArrestedPurchaseInvoice:
                                            MasterView.Items["PRPlanName"].Value = rs.GetInt32(7);
                                            break;
                                        case OperationType.opSalesOrder:
                                        case OperationType.opSalesInvoice:
                                        case OperationType.opPurchaseInvoiceReturn:
                                        case OperationType.opRetailInvoice:
                                        case OperationType.opSalesWayBill:
                                        case OperationType.opPurchaseWayBillReturn:
                                        case OperationType.opArrestedSalesInvoice:
                                            MasterView.Items["PRPlanName"].Value = rs.GetInt32(8);
                                            break;
                                    }
                                }
                                catch { }
                            }
                            else
                            {
                                MessageBox.Show("Cari Kod Bulunamadı!");
                                // For an unknown customer both price groups become -1 and the name
                                // item shows the placeholder.
                                BuyPriceGroupID = -1;
                                SellPriceGroupID = -1;
                                MasterView.Items["CustomerName"].Value = -1;
                                MasterView.Items["CustomerName"].Text = "---------- Cari Seçiniz ----------";
                            }
                            rs.Close();
                            rs.Dispose();
                        }
                        finally
                        {
                            tmpCmd.Dispose();
                        }
                    }
                    else
                        MessageBox.Show("Stok Seçilmiş Fişlerin Carisi Değiştirilemez!");
                }
            }
        }

        /// <summary>
        /// The search box shows the on-screen keyboard when it gains focus, and the handler below
        /// hides it when focus leaves.
        /// </summary>
        private void tbSearchText_GotFocus(object sender, EventArgs e)
        {
            ToggleKeyboard(true, false);
        }
        private void tbSearchText_LostFocus(object sender, EventArgs e)
        {
            ToggleKeyboard(false, false);
        }
    }
}
