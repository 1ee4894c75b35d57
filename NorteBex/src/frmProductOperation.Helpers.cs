/*
 * Gives the product operation form its helpers: half-up rounding through decimal, switching
 * between the in-form keyboard and the system input panel, swapping a row's local ID for the
 * database identity after an insert, and loading Operations rows for the current OpType with
 * address columns filled from Addresses.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Xml.Serialization;
using System.Text;
using Microsoft.WindowsCE.Forms;
using Resco.Controls.OutlookControls;
using System.Net.NetworkInformation;
using LorreRex.CF;
using Customers;

namespace NorteBex
{
	public partial class frmProductOperation : System.Windows.Forms.Form
	{
		#region Methods
		
		/// <summary>
		/// Scales by one digit beyond the target, takes that last digit, and rounds up on five or
		/// more; e.g. 2.345 with digits 2 gives 2345, digit 5, then 234+1, so 2.35.
		/// </summary>
		public double myRound(double inValue, int digits)
		{
			Int32 digit=0;decimal valor=0;            
			valor=Convert.ToDecimal(inValue);            
			valor = valor * Convert.ToDecimal(Math.Pow(10, digits+1));
			digit = Convert.ToInt32(Decimal.Floor(valor) - Decimal.Floor((valor/10)) * 10);
			valor = Decimal.Floor((valor/10));
			if (digit >= 5) valor = valor + 1;
			valor = valor / Convert.ToDecimal(Math.Pow(10, digits));;
			return Convert.ToDouble(valor);
		}



		/// <summary>
		/// With useTurkishKeyboard, LocalKeyboard is sized to one row for numeric input or five
		/// otherwise and kept at the bottom of the client area; without it, the input panel is
		/// toggled and any exception is ignored.
		/// </summary>
		private void ToggleKeyboard(bool isActive, bool isNumeric)
		{
			if(useTurkishKeyboard)
			{
				if(isActive)
				{
					LocalKeyboard.Visible = false;
					
					if(isNumeric)
					{
						LocalKeyboard.SetCapsOff();
						LocalKeyboard.RowCount = 1;
						LocalKeyboard.Height = 30;
					}
					else
					{
						LocalKeyboard.RowCount =5;
						LocalKeyboard.Height = 100;
					}
					LocalKeyboard.Top = this.ClientSize.Height - LocalKeyboard.Height;
					LocalKeyboard.Active = true;
					LocalKeyboard.Visible = true;
				}
				else
					LocalKeyboard.Active = false;
			}
			else
			{
				try
				{
					inputPanel.Enabled = isActive;
				}
				catch {}
			}
		}
		
		/// <summary>
		/// After a successful insert, "localID=identity" is appended to IDList and the row's ID is
		/// replaced.
		/// </summary>
		private void da_RowUpdated(object sender, System.Data.SqlServerCe.SqlCeRowUpdatedEventArgs e)
		{
			if(e.Status == UpdateStatus.Continue && e.StatementType == StatementType.Insert)
			{
				Int32 Gid = Convert.ToInt32(DB.ExecuteScalar("SELECT @@IDENTITY FROM " + e.Row.Table.TableName));
				Int32 Lid = Convert.ToInt32(e.Row["ID"]);
				IDList.Append(Convert.ToString(Lid) + "=" + Convert.ToString(Gid));
				// The ID column is unlocked only for this write; AcceptChanges keeps the new ID
				// from counting as a pending edit.
				e.Row.Table.Columns["ID"].ReadOnly = false;
				e.Row["ID"] = Gid;
				e.Row.Table.Columns["ID"].ReadOnly = true;
				e.Row.AcceptChanges();
			}
		}
		
		/// <summary>
		/// Rows without an AddressCode keep their address columns untouched.
		/// </summary>
		private void Refresh_Data()
		{
			OperationsDA.SelectCommand.Parameters["OperationType"].Value = OpType;
			OperationsDA.Fill(MasterDS, "Operations");
			
			foreach (DataRow dr in MasterDS.Tables["Operations"].Rows)
			{
				if(!string.IsNullOrEmpty(Convert.ToString(dr["AddressCode"])))
				{
					SqlCeCommand cmd = new SqlCeCommand();
					cmd.Connection = frmMain.DBConnection;
					cmd.CommandText = "SELECT Address1, Address2, Country, City, County, Part FROM Addresses WHERE CustomerID=? and Code=?";
					cmd.Parameters.Add("@CustomerID", SqlDbType.Int);
					cmd.Parameters.Add("@Code", SqlDbType.NVarChar, 20);
					cmd.Parameters["@CustomerID"].Value = Convert.ToInt32(dr["CustomerID"]);
					cmd.Parameters["@Code"].Value = Convert.ToString(dr["AddressCode"]);
					ArrayList TempList = new ArrayList();
					SqlCeDataReader dr1 = cmd.ExecuteReader();
					// Null columns leave the existing value, and if several addresses match, the
					// last one read wins.
					while (dr1.Read())
					{
						if (!dr1.IsDBNull(0)) dr["Address1"] = dr1.GetString(0);
						if (!dr1.IsDBNull(1)) dr["Address2"] = dr1.GetString(1);
						if (!dr1.IsDBNull(2)) dr["Country"] = dr1.GetString(2);
						if (!dr1.IsDBNull(3)) dr["City"] = dr1.GetString(3);
						if (!dr1.IsDBNull(4)) dr["County"] = dr1.GetString(4);
						if (!dr1.IsDBNull(5)) dr["Part"] = dr1.GetString(5);
					}
					dr1.Close();
					dr1.Dispose();
					cmd.Dispose();
				}
			}
		}
		#endregion Methods
	}
}
