using System;
using System.Resources;
using Microsoft.Win32;

namespace evrilix.ListLabel19
{
#if !VB
	internal class LLException
	{
		private LLException()
		{ }

		public static Int32 CheckReturn(Int32 returnValue)
		{
			if (returnValue >= 0)
			{
				return returnValue;
			}

			String realResourceText;

			using (LlCore core = new LlCore())
			{
                realResourceText = LlCore.LlGetErrortext(returnValue);
            }

			switch (returnValue)
			{
				case -1:
					throw new LL_Bad_JobHandle_Exception(realResourceText);

				case -2:
					throw new LL_Task_Active_Exception(realResourceText);

				case -3:
					throw new LL_Bad_Objecttype_Exception(realResourceText);

				case -4:
					throw new LL_Printing_Job_Exception(realResourceText);

				case -5:
					throw new LL_No_Box_Exception(realResourceText);

				case -6:
					throw new LL_Already_Printing_Exception(realResourceText);

				case -7:
					throw new LL_Not_Yet_Printing_Exception(realResourceText);

				case -10:
					throw new LL_No_Project_Exception(realResourceText);

				case -11:
					throw new LL_No_Printer_Exception(realResourceText);

				case -12:
					throw new LL_Printing_Exception(realResourceText);

				case -13:
					throw new LL_Exporting_Exception(realResourceText);

				case -14:
					throw new LL_Needs_VB_Exception(realResourceText);

				case -15:
					throw new LL_Bad_Printer_Exception(realResourceText);

				case -16:
					throw new LL_No_PreviewMode_Exception(realResourceText);

				case -17:
					throw new LL_No_PreviewFiles_Exception(realResourceText);

				case -18:
					throw new LL_Parameter_Exception(realResourceText);

				case -19:
					throw new LL_Bad_Expression_Exception(realResourceText);

				case -20:
					throw new LL_Bad_ExprMode_Exception(realResourceText);

				case -22:
					throw new LL_CfgNotFound_Exception(realResourceText);

				case -23:
					throw new LL_Expression_Exception(realResourceText);

				case -24:
					throw new LL_CfgBadFile_Exception(realResourceText);

				case -25:
					throw new LL_BadJobName_Exception(realResourceText);

				case -27:
					throw new LL_UnknownObject_Exception(realResourceText);

				case -28:
					throw new LL_No_TableObject_Exception(realResourceText);

				case -29:
					throw new LL_No_Object_Exception(realResourceText);

				case -30:
					throw new LL_No_TextObject_Exception(realResourceText);

				case -31:
					throw new LL_Unknown_Exception(realResourceText);

				case -32:
					throw new LL_Bad_Mode_Exception(realResourceText);

				case -33:
					throw new LL_CfgBadMode_Exception(realResourceText);

				case -34:
					throw new LL_OnlyWithOneTable_Exception(realResourceText);

				case -35:
					throw new LL_UnknownVariable_Exception(realResourceText);

				case -36:
					throw new LL_UnknownField_Exception(realResourceText);

				case -37:
					throw new LL_UnknownSortOrder_Exception(realResourceText);

				case -38:
					throw new LL_NoPrinterCfg_Exception(realResourceText);

				case -39:
					throw new LL_SavePrinterCfg_Exception(realResourceText);

				case -40:
					throw new LL_Reserved_Exception(realResourceText);

				case -41:
					throw new LL_NoValidPages_Exception(realResourceText);

				case -42:
					throw new LL_NotInHostPrinterMode_Exception(realResourceText);

				case -43:
					throw new LL_NotFinished_Exception(realResourceText);

				case -44:
					throw new LL_BufferTooSmall_Exception(realResourceText);

				case -45:
					throw new LL_BadCodePage_Exception(realResourceText);

				case -46:
					throw new LL_CannotCreateTempFile_Exception(realResourceText);

				case -47:
					throw new LL_NoDestination_Exception(realResourceText);

				case -48:
					throw new LL_NoChart_Exception(realResourceText);

				case -49:
					throw new LL_TooManyConcurrentPrintJobs_Exception(realResourceText);

				case -51:
					throw new LL_NoWebServerLicense_Exception(realResourceText);

				case -53:
					throw new LL_DrawingNotFound_Exception(realResourceText);

				case -55:
					throw new LL_BadDatabaseStructure_Exception(realResourceText);

				case -56:
					throw new LL_UnknownProperty_Exception(realResourceText);

				case -57:
					throw new LL_InvalidOperation_Exception(realResourceText);

				case -59:
					throw new LL_FileExists_Exception(realResourceText);

				case -60:
					throw new LL_SaveCfg_Exception(realResourceText);

				case -99:
					throw new LL_User_Aborted_Exception(realResourceText);

				case -100:
					throw new LL_Bad_DLLs_Exception(realResourceText);

				case -101:
					throw new LL_No_Lang_DLL_Exception(realResourceText);

				case -102:
					throw new LL_No_Memory_Exception(realResourceText);

				case -104:
					throw new LL_Exception_Exception(realResourceText);

				case -105:
					throw new LL_LicenseViolation_Exception(realResourceText);

				case -1000:
					throw new LLSTG_NoStorage_Exception(realResourceText);

				case -1001:
					throw new LLSTG_BadVersion_Exception(realResourceText);

				case -1002:
					throw new LLSTG_Read_Exception(realResourceText);

				case -1003:
					throw new LLSTG_Write_Exception(realResourceText);

				case -1004:
					throw new LLSTG_UnknownSystem_Exception(realResourceText);

				case -1005:
					throw new LLSTG_BadHandle_Exception(realResourceText);

				case -1006:
					throw new LLSTG_EndOfList_Exception(realResourceText);

				case -1007:
					throw new LLSTG_BadJob_Exception(realResourceText);

				case -1008:
					throw new LLSTG_AccessDenied_Exception(realResourceText);

				case -1009:
					throw new LLSTG_BadStorage_Exception(realResourceText);

				case -1010:
					throw new LLSTG_CannotGetMetaFile_Exception(realResourceText);
				
                // Warnings
				case -998:
				case -996:
					return returnValue;
			}

			if (!String.IsNullOrEmpty(realResourceText))
			{
				throw new LL_General_Exception(realResourceText);
			}
			else
			{
				throw new LL_General_Exception(returnValue);
			}
		}
	}
#endif
}
