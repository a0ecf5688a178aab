/*
 * Renders a DataTable as a paged PDF table report with Root.Reports. The constructor stores the
 * table and three arrays of per-column titles, widths and alignment codes. Create builds one
 * layout column per DataTable column and adds each row's values as text cells. Whenever the layout
 * manager asks for a new container, Tlm_NewContainer starts a page, draws the title lines on page
 * one only, and anchors the container to the bottom margin.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Root.Reports;

namespace comum
{
	public class TabelaPDF : Root.Reports.Report
	{
		
		//Local Variables
		private double rPosLeft = 10;
		private double rPosRight = 195;
		private double rPosTop = 10;
		private double rPosBottom = 278;
		public string Linh1Titul = "";
		public string Linh2Titul = "";
		
		private Root.Reports.FontDef fontDef_Helvetica;
 		private System.Data.DataTable FTbl;
		private string[] FSeqTitCol;
		private int[] FSeqTamCol;
		private char[] FSeqAlin;
		
		/// <summary>
		/// The arrays are read by DataTable column index in Create, so each must hold at least as
		/// many entries as tbl has columns.
		/// </summary>
		public TabelaPDF(System.Data.DataTable tbl, string[] seqTitCol, int[] seqTamCol, char[] seqAlin)
		{   
			FTbl = tbl;
			FSeqTitCol = seqTitCol;
			FSeqTamCol = seqTamCol;
			FSeqAlin = seqAlin;
		}

		
		protected override void Create()
		{
			//Set up the default font family
			fontDef_Helvetica = new Root.Reports.FontDef(this, FontDef.StandardFont.Helvetica);
			
			//define constant values
			FontProp fpDefault = new FontPropMM(fontDef_Helvetica, 1.7);
			FontProp fpHeader = new FontPropMM(fontDef_Helvetica, 1.7);
			fpHeader.bBold = true;
			
			using (Root.Reports.TableLayoutManager tlm = new Root.Reports.TableLayoutManager(fpHeader))
			{
				//General TableLayout Settings
				tlm.rContainerHeightMM = rPosBottom - (rPosTop + 7);
				tlm.tlmCellDef_Header.rAlignV = 0.5;
				tlm.tlmCellDef_Default.penProp_LineBottom = new PenProp(this, 0.05, Color.LightGray);
				tlm.tlmHeightMode = TlmHeightMode.GrowAsNecessary;
				tlm.eNewContainer += new TlmBase.NewContainerEventHandler(Tlm_NewContainer);
				
				//Columns Definitions
				for(int i=0;i<FTbl.Columns.Count;i++)
				{
				    TlmColumn tlmCol = new TlmColumnMM(tlm, FSeqTitCol[i], FSeqTamCol[i]);
				    tlmCol.tlmCellDef_Default.tlmTextMode = TlmTextMode.SingleText;
				    // 'D' right-aligns, 'C' centres, and any other code left-aligns, applied to
				    // both header and data cells.
				    if (FSeqAlin[i].Equals('D'))
				    {
					   tlmCol.tlmCellDef_Header.rAlignH = 1.0;
				    	tlmCol.tlmCellDef_Default.rAlignH = 1.0;		
				    }
				    else if (FSeqAlin[i].Equals('C'))
				    {
					   tlmCol.tlmCellDef_Header.rAlignH = 0.5;
				    	tlmCol.tlmCellDef_Default.rAlignH = 0.5;		
				    }
				    else
				    {
					   tlmCol.tlmCellDef_Header.rAlignH = 0.0;
				    	tlmCol.tlmCellDef_Default.rAlignH = 0.0;		
				    }
				    
					
				}
				
				foreach (System.Data.DataRow row in FTbl.Rows) 
			       	{
					tlm.NewRow();
					// Cells are added by column index, so each value lands under the column
					// defined at the same position above.
					for (int ii = 0; ii < FTbl.Columns.Count; ii++)
				    		tlm.Add(ii, new RepString(fpDefault,row[ii].ToString()));
			       	}
				

			}//using
		}

		//----------Document Functions down here-------------------

		public void Tlm_NewContainer(Object oSender, TlmBase.NewContainerEventArgs ea)
		{
			//Create a new page
			Page page = new Page(this);
			
			//Linhas de Títulos só para primeira Página
			if (page_Cur.iPageNo == 1)
			{
				FontProp fpTitul = new FontPropMM(this.fontDef_Helvetica, 3);
				fpTitul.bBold = true;
				// The title is centred horizontally at 10 + (195 - 10) / 2 = 102.5 mm.
				if (!Linh1Titul.Equals("")) page_Cur.AddCT_MM(rPosLeft + (rPosRight - rPosLeft) / 2, rPosTop, new RepString(fpTitul, Linh1Titul));
				if (!Linh2Titul.Equals(""))
				{
				   fpTitul = new FontPropMM(this.fontDef_Helvetica, 2);
				   page_Cur.AddCT_MM(rPosLeft + (rPosRight - rPosLeft) / 2, rPosTop + 5, new RepString(fpTitul, Linh2Titul));
				}
				
				Root.Reports.Container cont = ea.container;
				// Shrinks the first page's container by the line feed of the last title font
				// assigned. That is the 2 mm font when Linh2Titul is set, otherwise the 3 mm font,
				// and the reduction applies even when both titles are empty.
				cont.rHeightMM -= fpTitul.rLineFeedMM;
			}
			
			//add the container
			page_Cur.AddMM(rPosLeft, rPosBottom - ea.container.rHeightMM, ea.container);

		}
		
	}//CLASS

}//NAMESPACE
