/*
 * Moves attendance data between application DataViews and a fingerprint attendance terminal driven
 * through the _axrealand SDK object. Each public operation connects lazily when _bconnected is
 * false, builds a native buffer, pins it with a GCHandle and hands its address to an SDK call as
 * an int. It then converts the buffer between device byte layouts and table rows or strings. The
 * pinned arrays _UInfoArray, _FpFeature and _tmpDataByteArray are shared by several methods.
 * Several calls are bracketed by EnableDevice 0 and 1.
 */
namespace att.business.function
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Text;
    using att.business;
    using att.business.dataset;
    using System.Data;
    using System.IO;
    using etier.business;
    using System.Windows.Forms;

    public partial class ExEtierControl : EtierControl
	{
		/// <summary>
		/// A name is sent as UTF-16, so 24 bytes hold at most 12 characters.
		/// </summary>
		private const int SZ_NAME_LEN = 24;
		/// <summary>
		/// A password is sent as ASCII and cut to this many bytes, so "1234567" goes to the device
		/// as "123456".
		/// </summary>
		private const int SZ_PWD_LEN = 6;
		private const int SZ_INFO_LEN = 64;
		/// <summary>
		/// Each photo file name in a GetPhotoList_EXT result takes this many bytes, which is 5
		/// ints.
		/// </summary>
		private const int SZ_FNAME_LEN = 20;
		public const int MAX_ENROLL_COUNT = 10000;
		/// <summary>
		/// Equals the 351 ints of _FpFeature times 4 bytes, so one template fills that array
		/// exactly.
		/// </summary>
		public const int FP_FEATURE_SIZE = 1404;
		public const int USER_BRIEFINFO_SIZE = 24;
		public const int MAX_GLOG_COUNT = 100000;
		public const int GENERALLOG_SIZE = 36;

		/// <summary>
		/// Mirrors the six ints that GetAllUserID_EXT writes into _UInfoArray. The field order must
		/// match the array positions that IntArr2UserInfo copies from.
		/// </summary>
		public struct USERINFO_FLAG_TYPE
		{
			public int dwID;
			public int dwUsedFlag;
			public int byUseGroupTZ;
			public int byUseGroupVM;
			public int byMgr;
			public int bEnable;
		}

		/// <summary>
		/// 内存复制方法，将byte数组复制到int数组中
		/// </summary>
		/// <param name="Destination">目标数组缓冲区地址</param>
		/// <param name="Source">源缓冲区地址</param>
		/// <param name="Length">要复制到的字节数</param>
        [DllImport("kernel32.dll", EntryPoint = "RtlMoveMemory")]
		private static extern void CopyMemory(int[] Destination, byte[] Source, uint Length);

		/// <summary>
		/// Receives one user record per GetAllUserID_EXT call. DeleteUserInfo also passes its
		/// address.
		/// </summary>
		int[] _UInfoArray = new int[6];
		int[] _FpFeature = new int[351];
		/// <summary>
		/// Holds one template as 1404 single bytes while it is converted between the comma text and
		/// the int buffer.
		/// </summary>
		byte[] _tmpDataByteArray = new byte[FP_FEATURE_SIZE];

		public ExEtierControl() : base()
		{
			// The handler is attached before the SDK call below, so errors raised later still
			// reach it.
			this.FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);

            try
            {
                // Any exception here is swallowed so that the control can still be constructed.
                _axrealand.DotNET();
            }
            catch (Exception) { }
		}

		/// <summary>
		/// Copies positionally, so src must hold at least six ints or an IndexOutOfRangeException
		/// is thrown.
		/// </summary>
		public void IntArr2UserInfo(ref USERINFO_FLAG_TYPE userinfo, int[] src)
		{
			userinfo.dwID = src[0];
			userinfo.dwUsedFlag = src[1];
			userinfo.byUseGroupTZ = src[2];
			userinfo.byUseGroupVM = src[3];
			userinfo.byMgr = src[4];
			userinfo.bEnable = src[5];
		}

		/// <summary>
		/// Reads the words little-endian: byte i comes from word srcIndex + i/4, shifted down 8
		/// bits per position. For word 0x44332211 and i = 2, two divisions by 0x100 leave 0x4433,
		/// and the remainder gives 0x33. Output always starts at dst[0], whatever srcIndex is.
		/// </summary>
		public void IntArr2ByArr(byte[] dst, uint[] src, int srcIndex, int bytes)
		{
			long word;
			int bytePos;
			byte finalByte;
			for(int i=0; i<=bytes-1; i++)
			{
				//得到整个word
				word = src[srcIndex + i/4];

				//计算出当前字节在整个word中的位置
				bytePos = i%4;

				//判断当前位置，以便移位
				for(int j=1;j<=bytePos;j++)
				{
					// word is a long, so a uint above int.MaxValue stays positive and the division
					// gives the right bytes.
					word /= 0x100;
				}
				finalByte = (byte)(word%0x100);
				dst[i] = finalByte;
			}
		}

		public override string MachineControlType
		{
			get
			{
				return SDKType.ETIER3000;
			}
		}

		/// <summary>
		/// Returns true once every row has been attempted, even when single users failed and were
		/// only reported. Returns false when there is no connection, when dv is empty or null, or
		/// when the loop itself throws.
		/// </summary>
		public override bool UploadUserInfo(DataView dv, DataView dvfinger)
		{
			if(!_bconnected)
				_bconnected = Connect();

			if(!_bconnected)
				return false;

			if(dv!=null && dv.Count>0)
			{
				bool bHasFinger = (dvfinger!=null && dvfinger.Count>0);

				try
				{
					progressBar1.Value = 0;
					progressBar1.Maximum = dv.Count;
					txtAll.Text = dv.Count.ToString();

					int iPriv = 1;
					string sname = string.Empty;
					int fpCount;

					// The fingerprint-count column is optional. Without it fpCount starts at -1
					// and is replaced only when a finger view is given.
					bool bHasFPCount = dv.Table.Columns.IndexOf("指纹数") >= 0;

					foreach(DataRowView drv in dv)
					{
						string enrollno = drv["enrollno"].ToString();

						if(enrollno.Length>0)
						{
							string uname = drv["employeename"].ToString();
							string pwd = drv["password"].ToString();
							string cardnum = drv["cardno"].ToString();

							//计算指纹个数
							fpCount = bHasFPCount ? int.Parse(drv["指纹数"].ToString()) : -1;

							#region "修改(只上传)人员指纹模板信息"
							if(bHasFinger)
							{
								// Single quotes are doubled for the RowFilter syntax, so enroll
								// number O'1 is filtered as 'O''1'. The filter stays set on
								// dvfinger after the method returns.
								dvfinger.RowFilter = "enrollno='" + enrollno.Replace("'", "''") + "'";
								fpCount = dvfinger.Count;

								if(fpCount > 0)
								{
									GCHandle gch = GCHandle.Alloc(_FpFeature, GCHandleType.Pinned);
									IntPtr p = gch.AddrOfPinnedObject();
									int _p = p.ToInt32();
									
									foreach(DataRowView fdrv in dvfinger)
									{
										string textprint = fdrv["textprint"].ToString();

										string[] arrTmp = textprint.Split(',');
										if(arrTmp!=null && arrTmp.Length>0)
										{
											// Only the first 1404 comma-separated values are
											// parsed. A shorter list throws
											// IndexOutOfRangeException, which is caught by the
											// outer handler and ends the whole upload.
											for(int i=0; i<_tmpDataByteArray.Length; i++)
												_tmpDataByteArray[i] = Convert.ToByte(arrTmp[i]);

											ByArr2IntArr(_FpFeature, _tmpDataByteArray, FP_FEATURE_SIZE);

											// The fingerindex column value is used as the info
											// code, so each finger goes under its own index.
											_axrealand.SetUserInfo_EXT(
												int.Parse(enrollno),
												(int)fdrv["fingerindex"],
												ref _p);
										}
									}

									gch.Free();
								}
							}
							#endregion

							//设置管理权限
							if(drv["privilege"].Equals("管理员"))
								iPriv = 7;
							else if(drv["privilege"].Equals("登记员"))
								iPriv = 6;
							else
								iPriv = 1;

							// Each SetUserInfo_EXT below reads the same pinned vals buffer, so
							// vals has to be refilled before every call.
							try
							{
								int[] vals = new int[10];
								GCHandle gch = GCHandle.Alloc(vals, GCHandleType.Pinned);
								IntPtr p = gch.AddrOfPinnedObject();
								int _enrollno = int.Parse(enrollno);
								//设置口令
								if(pwd.Length==0)
									pwd = "888888";
								byte[] pwdBytes = Encoding.ASCII.GetBytes(pwd);

								// For ASCII text the byte count equals the character count, so the
								// cap below cuts at six characters.
								int iCnt = Encoding.ASCII.GetByteCount(pwd);

								if(iCnt>SZ_PWD_LEN)
									iCnt = SZ_PWD_LEN;

								if(iCnt>0)
								{
									ByArr2IntArr(vals, pwdBytes, iCnt);

									iCnt = p.ToInt32();

									// The password bytes are sent under code 11. DownloadUserInfo
									// reads them back under the same code.
									_axrealand.SetUserInfo_EXT(_enrollno,11,ref iCnt);
								}

								//设置用户名称
								pwdBytes = Encoding.Unicode.GetBytes(uname);
								// Unicode here is UTF-16, two bytes per character, so "Li Na"
								// gives 10 bytes and fits under the 24-byte cap.
								iCnt = Encoding.Unicode.GetByteCount(uname);

								if(iCnt>SZ_NAME_LEN)
									iCnt = SZ_NAME_LEN;

								if(iCnt>0)
								{
									ByArr2IntArr(vals, pwdBytes, iCnt);

									iCnt = p.ToInt32();

									_axrealand.SetUserInfo_EXT(_enrollno, 19, ref iCnt);
								}

								// Blank cards and "0" are skipped, so no card is written for them.
								// A non-numeric card number throws, and only this user fails.
								if(cardnum.Length>0 && cardnum!="0")
								{
									vals[0] = int.Parse(cardnum);

									iCnt = p.ToInt32();

									_axrealand.SetUserInfo_EXT(_enrollno, 12, ref iCnt);
								}
								//设置权限
								vals[0] = iPriv;
								// The privilege level goes under code 15: 7 for 管理员, 6 for 登记员,
								// and 1 for any other value.
								iCnt = p.ToInt32();
								_axrealand.SetUserInfo_EXT(_enrollno, 15, ref iCnt);

								gch.Free();
							}
							catch(Exception exp)
							{
								this.ProcessException("设置" + enrollno + "失败", exp.Message);
							}
						}

						// The progress bar advances only while the control is visible. Rows with
						// an empty enroll number count too.
						if(this.Visible)
						{
							progressBar1.Value += 1;
							txtCurrent.Text = progressBar1.Value.ToString();
						}
					}

					return true;
				}
				catch(Exception exp)
				{
					this.ProcessException("上传用户失败", exp.Message);
					return false;
				}
			}

			return false;
		}

		/// <summary>
		/// Returns null when the device is unreachable or reports no users. Otherwise it returns a
		/// view with one row for each record that GetAllUserID_EXT yields.
		/// </summary>
		public override DataView DownloadUserInfo()
		{
			if(!_bconnected)
				_bconnected = Connect();

			if(!_bconnected)
				return null;

			// The returned count only sets the progress maximum. The loop below stops on the SDK's
			// own end signal.
			int itot = _axrealand.ReadAllUserID_EXT();
			if(itot>0)
			{  
				progressBar1.Value = 0;
				progressBar1.Maximum = itot;
				txtAll.Text = progressBar1.Maximum.ToString();

				int iEnrollNo = 0;

				DataView dv = new DSAttUserInfo().t_attuserinfo.DefaultView;

				GCHandle gch = GCHandle.Alloc(_UInfoArray, GCHandleType.Pinned);
				IntPtr p = gch.AddrOfPinnedObject();
				int _p = p.ToInt32();

				USERINFO_FLAG_TYPE u_FlagType = new USERINFO_FLAG_TYPE();

				// Each successful call overwrites _UInfoArray with the next user, so it must be
				// decoded before the next iteration.
				while(_axrealand.GetAllUserID_EXT(ref _p)>0)
				{
					IntArr2UserInfo(ref u_FlagType, _UInfoArray);
					iEnrollNo = u_FlagType.dwID;
				
					DataRowView drv = dv.AddNew();
					drv["enrollno"] = u_FlagType.dwID;
				
					int tmpPriv= u_FlagType.byMgr;

					// Levels other than 1, 7 and 6 leave the privilege column unset.
					if(tmpPriv == 1)
						drv["privilege"] = "一般用户";
					else if(tmpPriv == 7)
						drv["privilege"] = "管理员";
					else if(tmpPriv == 6)
						drv["privilege"] = "登记员";

					string strname = string.Empty;
					int[] vals = new int[10];
					byte[] byTmpInfo = new byte[SZ_NAME_LEN];

					GCHandle gch2 = GCHandle.Alloc(vals, GCHandleType.Pinned);
					IntPtr p2 = gch2.AddrOfPinnedObject();
					int _p2 = p2.ToInt32();

					// The name, card and password reads share vals. Each read is decoded before
					// the next call overwrites the buffer.
					if(_axrealand.GetUserInfo_EXT(iEnrollNo, 19, ref _p2))
					{
						IntArr2ByArr(byTmpInfo, vals, SZ_NAME_LEN);
						
						//得到需要的名称数据byte[]，再转换为string
						strname = System.Text.Encoding.Unicode.GetString(byTmpInfo);

						//先找到'\0'的位置，因为在这之后则表示字符串结束
						int i = strname.IndexOf('\0');
						if(i>=0)
							strname = strname.Substring(0, i);

						drv["employeename"] = strname;
					}

					progressBar1.Value += 1;
					txtCurrent.Text = progressBar1.Value.ToString();

					if(_axrealand.GetUserInfo_EXT(iEnrollNo, 12, ref _p2))
					{
						drv["cardno"] = vals[0].ToString();
					}

					if(_axrealand.GetUserInfo_EXT(iEnrollNo, 11, ref _p2))
					{
						IntArr2ByArr(byTmpInfo, vals, SZ_PWD_LEN);

						// Only the first six bytes are decoded, because byTmpInfo still holds
						// bytes left from the name.
						strname = System.Text.Encoding.ASCII.GetString(byTmpInfo, 0, SZ_PWD_LEN);

						//先找到'\0'的位置，因为在这之后则表示字符串结束
						int i = strname.IndexOf('\0');
						if(i>=0)
							strname = strname.Substring(0, i);

						drv["password"] = strname;
					}

					gch2.Free();

					//更新DataView自带的DataTable
					drv.EndEdit();
				}

				gch.Free();

				// Clearing the filter makes sure the view shows every row that was added.
				dv.RowFilter = null;

				dv.Table.Columns["attuserinfoid"].Caption = "考勤用户编号";
				dv.Table.Columns["employeeid"].Caption = "员工编号";
				dv.Table.Columns["enrollno"].Caption = "考勤登记号码";
				dv.Table.Columns["cardno"].Caption = "卡号";
				dv.Table.Columns["amount"].Caption = "余额";
				dv.Table.Columns["password"].Caption = "密码";
				dv.Table.Columns["privilege"].Caption = "权限";
				dv.Table.Columns["description"].Caption = "备注";
				dv.Table.Columns["employeename"].Caption = "员工姓名";

				return dv;

			}
			return null;
		}

		/// <summary>
		/// The device is disabled around the delete and enabled again on both paths. bResult stays
		/// false if an exception occurs.
		/// </summary>
		public override bool DeleteUserInfo(string enrollno)
		{
			bool bResult = false;
			try
			{
				_axrealand.EnableDevice(_machinenumber, 0);

				GCHandle gch = GCHandle.Alloc(_UInfoArray, GCHandleType.Pinned);
				IntPtr p = gch.AddrOfPinnedObject();
				int _p = p.ToInt32();
				// Code -1 with the enroll number tells the SDK to remove the user.
				bResult = _axrealand.SetUserInfo_EXT(int.Parse(enrollno), -1, ref _p);

				_axrealand.EnableDevice(_machinenumber, 1);

				gch.Free();
			}
			catch
			{
				_axrealand.EnableDevice(_machinenumber, 1);
			}

			return bResult;
		}

		/// <summary>
		/// Reads fingers 1 to 10 and stops at the first index the device does not return. A user
		/// holding fingers 1 and 3 therefore gets only finger 1.
		/// </summary>
		public override DataView DownloadFingerStr(string enrollno, string employeeid)
		{
			if(!_bconnected)
				_bconnected = Connect();

			if(!_bconnected)
				return null;

			DataView dv = new DSAttFingerPrint().t_attfingerprint.DefaultView;

			int _enrollno = int.Parse(enrollno);
			GCHandle gch = GCHandle.Alloc(_FpFeature, GCHandleType.Pinned);
			IntPtr p = gch.AddrOfPinnedObject();

			for(int findex=1; findex<=10; findex++)
			{
				int _p = p.ToInt32();
				if(!_axrealand.GetUserInfo_EXT(_enrollno, findex, ref _p))
					break;

				//将得到的指纹数据从int[]转换到byte[]
				IntArr2ByArr(_tmpDataByteArray, _FpFeature, FP_FEATURE_SIZE);

				//将byte[]转换到string，就是一对一的转换。不用转换成16进制
				StringBuilder fpFeature = new StringBuilder();

				// Encodes each byte as decimal text joined by commas, for example "12,0,255". The
				// trailing comma is then removed, which is the format the upload methods split
				// back apart.
				if(_tmpDataByteArray!=null && _tmpDataByteArray.Length>0)
				{
					foreach(byte b in _tmpDataByteArray)
					{
						fpFeature.Append(b.ToString());
						fpFeature.Append(",");
					}

					if(fpFeature.Length>0)
						fpFeature.Remove(fpFeature.Length - 1, 1);
				}

				DataRowView drv = dv.AddNew();
				drv["fingerindex"] = findex;
				drv["textprint"] = fpFeature.ToString();
				drv["employeeid"] = employeeid;
				// The local time is stored as text in yyyy-MM-dd HH:mm:ss form, for example
				// 2000-01-31 08:05:09.
				drv["downloadtime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
				
				drv.EndEdit();
			}

			gch.Free();

			return dv;
		}

		/// <summary>
		/// Returns true after the loop without checking each SetUserInfo_EXT result. A malformed
		/// row throws and ends the upload with false.
		/// </summary>
		public override bool UploadFingerStr(DataView dv)
		{
			if(!_bconnected)
				_bconnected = Connect();

			if(!_bconnected)
				return false;

			if(dv!=null && dv.Count>0)
			{
				try
				{
					GCHandle gch = GCHandle.Alloc(_FpFeature, GCHandleType.Pinned);
					IntPtr p = gch.AddrOfPinnedObject();
					int _p = p.ToInt32();
					for(int i=0; i<dv.Count; i++)
					{
						string fp0 = dv[i]["textprint"].ToString();

						string[] arrTmp = fp0.Split(',');
						if(arrTmp!=null && arrTmp.Length>0)
						{
							for(int j=0; j<_tmpDataByteArray.Length; j++)
								_tmpDataByteArray[j] = Convert.ToByte(arrTmp[j]);

							ByArr2IntArr(_FpFeature, _tmpDataByteArray, FP_FEATURE_SIZE);

							_axrealand.SetUserInfo_EXT(
								int.Parse(dv[i]["enrollno"].ToString()),
								(int)dv[i]["fingerindex"],
								ref _p);
						}
					}

					gch.Free();

					return true;
				}
				catch(Exception exp)
				{
					this.ProcessException("上传指纹失败", exp.Message);
					return false;
				}
			}

			return false;
		}

		public override bool DeleteFingerStr(string enrollno)
		{
			try
			{
				_axrealand.EnableDevice(_machinenumber, 0);

				int[] vals = new int[10];

				GCHandle gch = GCHandle.Alloc(vals, GCHandleType.Pinned);
				IntPtr p = gch.AddrOfPinnedObject();
				int _p = p.ToInt32();
				// Runs for codes 1001 to 1009, nine calls in total, each with the same empty
				// ten-int buffer.
				for(int findex = 1001; findex<1010; findex++)
				{
					_axrealand.SetUserInfo_EXT(int.Parse(enrollno), findex, ref _p);
				}

				_axrealand.EnableDevice(_machinenumber, 1);

				gch.Free();

				return true;
			}
			catch
			{
				_axrealand.EnableDevice(_machinenumber, 1);
				return false;
			}
		}

		/// <summary>
		/// Whatever the value of all, the returned view comes from DownloadAllAttRecords.
		/// </summary>
		public override DataView DownloadAttRecords(string machineid, bool all)
		{
			if(!_bconnected)
				_bconnected = Connect();

			if(!_bconnected)
				return null;

			if(all)
			{
				// 100000 records of 36 bytes make 3,600,000 bytes, which is 900,000 ints.
				int[] vals = new int[MAX_GLOG_COUNT * GENERALLOG_SIZE / 4];

				//声明指针，方法名是Alloc
				GCHandle gch = GCHandle.Alloc(vals, GCHandleType.Pinned);
				//再声明一个IntPtr类型的指针，指向gch的AddrOfPinnedObject
				IntPtr p = gch.AddrOfPinnedObject();
				int _p = p.ToInt32();

				//调用SDK方法读取考勤记录，数据存入指针p
				_axrealand.GetGeneralLog_EXT(0, 0, 1, ref _p);

				//释放指针
				gch.Free();
			}

			return this.DownloadAllAttRecords(machineid);
		}
		 
		public override string GetDeviceStatus()
		{
			if(!_bconnected)
				_bconnected = Connect();

			if(!_bconnected)
				return null;

			//调用SDK内部禁用机器方法
			_axrealand.EnableDevice(_machinenumber, 0);
			// The finally block enables the device again even when a read throws, for example from
			// an invalid date.
			try
			{

			string status;
			int machinenumber = 0;
			//获取考勤机机号
			_axrealand.GetDeviceInfo(_machinenumber, 2, ref machinenumber);
			status = "机器号：" + machinenumber + Environment.NewLine;

			DateTime dt;
			int iy, im, id, ih, mi, se, reserved;
			iy = im = id = ih = mi = se = reserved = 0;
			//获取考勤机上时间
			_axrealand.GetDeviceTime(
				_machinenumber,
				ref iy, 
				ref im, 
				ref id,
				ref ih,
				ref mi,
				ref se,
				ref reserved);
			// Seconds are set to zero, so a clock reading of 08:15:42 is shown as 08:15:00.
			dt = new DateTime(iy, im, id, ih, mi, 0); //-----秒值统一设为0
			status += "考勤机时间：" + dt.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine;

			//获取记录间隔时间
			_axrealand.GetDeviceInfo(_machinenumber, 8, ref machinenumber);
			status += "两个考勤记录之间的最小间隔：" + machinenumber + Environment.NewLine;

			int[] vals = new int[8];
			GCHandle gch = GCHandle.Alloc(vals, GCHandleType.Pinned);
			IntPtr p = gch.AddrOfPinnedObject();
			int _p = p.ToInt32();
			// Each status call writes its answer into vals[0], which is read before the next call
			// replaces it.
			_axrealand.GetDeviceStatus_EXT(1, ref _p);
			status += "用户容量:" + vals[0] + Environment.NewLine;

			_axrealand.GetDeviceStatus_EXT(3, ref _p);
			status += "考勤记录容量:" + vals[0] + Environment.NewLine;

			_axrealand.GetDeviceStatus_EXT(5, ref _p);
			status += "登记的用户数量:" + vals[0] + Environment.NewLine;

			_axrealand.GetDeviceStatus_EXT(6, ref _p);
			status += "登记的管理员数量:" + vals[0] + Environment.NewLine;

			_axrealand.GetDeviceStatus_EXT(8, ref _p);
			status += "指纹模板数量:" + vals[0] + Environment.NewLine;

			_axrealand.GetDeviceStatus_EXT(9, ref _p);
			status += "密码数量:" + vals[0] + Environment.NewLine;

			_axrealand.GetDeviceStatus_EXT(10, ref _p);
			status += "登记卡片数量::" + vals[0] + Environment.NewLine;


			//获取考勤记录数
			_axrealand.GetDeviceStatus(_machinenumber, 6, ref machinenumber);
			status += "考勤记录数:" + machinenumber + Environment.NewLine;
			gch.Free();

			return status;
			}
			finally
			{
				//调用SDK内部让机器能使用方法
				_axrealand.EnableDevice(_machinenumber, 1);
			}
		}

		/// <summary>
		/// Fills ten bell slots of five ints each, 50 ints in total. A slot holds hour, minute, 0,
		/// bellcount, 0. For "07:30" in slot 2 with bellcount 3, vals[10]=7, vals[11]=30 and
		/// vals[13]=3. Slots past the array end or switched off are all zeros, and entries after
		/// the tenth are ignored.
		/// </summary>
		public override bool SetBellTime(int bellcount, string[] belltime, bool[] bellstatus)
		{
			if(!_bconnected)
				_bconnected = Connect();

			if(!_bconnected)
				return false;

			if(belltime == null || belltime.Length == 0 || belltime.Length != bellstatus.Length)
				return false;

			int[] vals = new int[50];

			int i;
			string[] vartime;
			for(i=0; i<10; i++)
			{
				if(i>= belltime.Length || bellstatus[i] == false)
				{
					vals[5*i] =0;
					vals[5*i+1] =0;
					vals[5*i+2] =0;
					vals[5*i+3] =0;
					vals[5*i+4] =0;
					continue;
				}

				// The time must be in "H:M" form. A missing minute part or a non-numeric part
				// throws, and the exception is not caught here.
				vartime = belltime[i].Split(':');
				vals[5*i]   = int.Parse(vartime[0]);
				vals[5*i+1] = int.Parse(vartime[1]);
				vals[5*i+2] =	0;
				vals[5*i+3] =	bellcount;
				vals[5*i+4] =	0;
			}

			GCHandle gch = GCHandle.Alloc(vals, GCHandleType.Pinned);
			IntPtr p = gch.AddrOfPinnedObject();
			int _p = p.ToInt32();
			bool bResult = _axrealand.SetDeviceInfo_EXT(57, ref _p);
			gch.Free();

			return bResult;
		}

		/// <summary>
		/// Always rebuilds ten slots when the read succeeds. A slot counts as on when its count
		/// field is positive, and bellcount keeps the count of the last slot that is on. On failure
		/// the ref arguments are left unchanged.
		/// </summary>
		public override bool GetBellTime(ref int bellcount, ref string[] belltime, ref bool[] bellstatus)
		{
			if(!_bconnected)
				_bconnected = Connect();

			if(!_bconnected)
				return false;

			int[] vals = new int[50];

			GCHandle gch = GCHandle.Alloc(vals, GCHandleType.Pinned);
			IntPtr p = gch.AddrOfPinnedObject();
			int _p = p.ToInt32();
			bool bResult = _axrealand.GetDeviceInfo_EXT(57, ref _p);
			if(bResult)
			{
				belltime = new string[10];
				bellstatus = new bool[10];
				// _p is no longer needed as an address after the call, so it is reused as the slot
				// index.
				for(_p = 0; _p<10; ++_p)
				{
					belltime[_p] = vals[_p*5].ToString("00") + ":" + vals[_p*5+1].ToString("00");
					bellstatus[_p] = (vals[_p*5+3]>0);

					if(bellstatus[_p])
						bellcount = vals[_p*5+3];
				}
			}

			gch.Free();

			return bResult;
		}

		public override DataView GetTimeZone()
		{
			if(!_bconnected)
				_bconnected = Connect();

			if(!_bconnected)
				return null;

			DSTimeZone dsTimeZone = new DSTimeZone();
			DataView dv = dsTimeZone.TimeZone.DefaultView;

			// 50 time zones of 28 bytes each, that is 14 hour and minute byte pairs per zone.
			byte[] vals = new byte[1400];

			GCHandle gch = GCHandle.Alloc(vals, GCHandleType.Pinned);
			IntPtr p = gch.AddrOfPinnedObject();
			int _p = p.ToInt32();
			if(_axrealand.GetDeviceInfo_EXT(54, ref _p))
			{
				for(_p = 0; _p<50; ++_p)
				{
					DataRowView drv = dv.AddNew();
					for(int j=0; j<14; ++j)
					{
						// Column j of zone z uses bytes z*28+2j and z*28+2j+1, so zone 1, column 3
						// reads bytes 34 and 35 as "HH:mm".
						drv[j] = vals[_p*28+j*2].ToString("00") + ":" + vals[_p*28+j*2+1].ToString("00");
					}
					drv.EndEdit();
				}
			}

			gch.Free();

			return dv;
		}

		/// <summary>
		/// Expects at least 50 rows with 14 columns each. A cell that is not a single "a:b" pair is
		/// written as 00:00, and a part above 255 throws.
		/// </summary>
		public override bool SetTimeZone(DataView dv)
		{
			if(!_bconnected)
				_bconnected = Connect();

			if(!_bconnected)
				return false;

			byte[] vals = new byte[1400];
			int i = 0;
			for(i = 0; i<50; ++i)
			{
				for(int j=0; j<14; ++j)
				{
					string[] varr = dv[i][j].ToString().Split(':');
					if(varr!=null && varr.Length==2)
					{
						vals[i*28+j*2] = byte.Parse(varr[0]);
						vals[i*28+j*2+1] = byte.Parse(varr[1]);
					}
					else
					{
						vals[i*28+j*2] = 0;
						vals[i*28+j*2+1] = 0;
					}
				}
			}

			GCHandle gch = GCHandle.Alloc(vals, GCHandleType.Pinned);
			IntPtr p = gch.AddrOfPinnedObject();
			i = p.ToInt32();
			bool bResult = _axrealand.SetDeviceInfo_EXT(54, ref i);
			gch.Free();

			return bResult;
		}

		public override DataView GetTimeZoneGroup()
		{
			if(!_bconnected)
				_bconnected = Connect();

			if(!_bconnected)
				return null;

			DSTimeZone dsTimeZone = new DSTimeZone();
			DataView dv = dsTimeZone.TimeZoneGroup.DefaultView;
		
			// Five groups of four bytes each.
			byte[] vals = new byte[20];

			GCHandle gch = GCHandle.Alloc(vals, GCHandleType.Pinned);
			IntPtr p = gch.AddrOfPinnedObject();
			int _p = p.ToInt32();
			if(_axrealand.GetDeviceInfo_EXT(55, ref _p))
			{
				for(_p = 0; _p<5; ++_p)
				{
					DataRowView drv = dv.AddNew();
					drv[0] = (int)(vals[_p*4]);
					drv[1] = (int)(vals[_p*4+1]);
					drv[2] = (int)(vals[_p*4+2]);
					drv[3] = (int)(vals[_p*4+3]);

					drv.EndEdit();
				}
			}

			gch.Free();

			return dv;
		}

		public override bool SetTimeZoneGroup(DataView dv)
		{
			if(!_bconnected)
				_bconnected = Connect();

			if(!_bconnected)
				return false;

			byte[] vals = new byte[20];
			int i = 0;
			for(i = 0; i<5; ++i)
			{
				for(int j=0; j<4; ++j)
				{
					// Only cells that hold int values are sent. DBNull or other types become 0.
					if(dv[i][j] is int)
						vals[i*4+j] = byte.Parse(dv[i][j].ToString());
					else
						vals[i*4+j] = 0;
				}
			}

			GCHandle gch = GCHandle.Alloc(vals, GCHandleType.Pinned);
			IntPtr p = gch.AddrOfPinnedObject();
			i = p.ToInt32();
			bool bResult = _axrealand.SetDeviceInfo_EXT(55, ref i);
			gch.Free();

			return bResult;
		}

		public override bool SetUserTimeZone(string enrollno, int tzgroup, int tz1, int tz2)
		{
			if(!_bconnected)
				_bconnected = Connect();

			if(!_bconnected)
				return false;

			// tzgroup is cast to a byte, so 257 becomes 1. The other three bytes are sent as zero.
			byte[] val = new byte[4]{(byte)tzgroup, 0, 0, 0};

			GCHandle gch = GCHandle.Alloc(val, GCHandleType.Pinned);
			IntPtr p = gch.AddrOfPinnedObject();
			int _p = p.ToInt32();
			bool bResult = _axrealand.SetUserInfo_EXT(int.Parse(enrollno), 17, ref _p);
			gch.Free();

			return bResult;
		}

		/// <summary>
		/// The four returned bytes map in order to group, tz1, tz2 and tz3. They are assigned only
		/// when the read succeeds.
		/// </summary>
		public override bool GetUserTimeZone(string enrollno, ref int tzgroup, ref int tz1, ref int tz2, ref int tz3)
		{
			if(!_bconnected)
				_bconnected = Connect();

			if(!_bconnected)
				return false;

			byte[] val = new byte[4];

			GCHandle gch = GCHandle.Alloc(val, GCHandleType.Pinned);
			IntPtr p = gch.AddrOfPinnedObject();
			int _p = p.ToInt32();
			bool bResult = _axrealand.GetUserInfo_EXT(int.Parse(enrollno), 17, ref _p);
			if(bResult)
			{
				tzgroup = val[0];
				tz1 = val[1];
				tz2 = val[2];
				tz3 = val[3];
			}

			gch.Free();

			return bResult;
		}

		/// <summary>
		/// Pages through the photo names 50 at a time, starting at offset i, until the SDK returns
		/// zero or less. The device stays disabled for the whole enumeration.
		/// </summary>
		public override ArrayList GetLogPhotoList()
		{
			if(!_bconnected)
				_bconnected = Connect();

			if(!_bconnected)
				return null;

			int i = 0;
			int iRet = 0;
			int j = 0;
			string filename = null;
			uint[] vals = new uint[500];
			byte[] bytes = new byte[SZ_FNAME_LEN];
			iRet = 1;
			i = 0;

			ArrayList al = new ArrayList();

			_axrealand.EnableDevice(_machinenumber, 0);

			while(iRet>0)
			{
				GCHandle gch = GCHandle.Alloc(vals, GCHandleType.Pinned);
				IntPtr p = gch.AddrOfPinnedObject();
				int _p = p.ToInt32();
				iRet = _axrealand.GetPhotoList_EXT(i, 50, ref _p);
				gch.Free();

				if(iRet>0)
				{
					for(j=0; j<=iRet-1; ++j)
					{
						// Name j starts at word j*20/4 = 5j of the result, so the third name (j=2)
						// begins at word 10.
						IntArr2ByArr(bytes, vals, j*SZ_FNAME_LEN/4, SZ_FNAME_LEN);
						filename = Encoding.ASCII.GetString(bytes);
						int index = filename.IndexOf('\0');
						// The name is cut only when the NUL is past the first byte, so a name with
						// a leading NUL is added untrimmed.
						if(index > 0)
							filename = filename.Substring(0, index);

						al.Add(filename);
					}
				}

				i = i + iRet;
			}

			_axrealand.EnableDevice(_machinenumber, 1);

			return al;
		}

		public override bool SavePhotoTo(string filename, string path)
		{
			if(!_bconnected)
				_bconnected = Connect();

			if(!_bconnected)
				return false;

			// Names with characters that are not allowed in file names are refused before any
			// device call. A null name passes this check.
			if(filename != null && filename.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
				return false;

			int i = 0;
			int[] vals = null;

			vals = new int[2];
			GCHandle gch = GCHandle.Alloc(vals, GCHandleType.Pinned);
			IntPtr p = gch.AddrOfPinnedObject();
			int _p = p.ToInt32();

			//得到fileName并放入p指针
			i = _axrealand.GetDataFile_EXT(5, filename, ref _p, -1);
			gch.Free();
			if(i<0)
				return false;

			// Rounds up to whole ints, so a 1001-byte photo gets 251 ints, which is 1004 bytes.
			vals = new int[i/4+1];
			gch = GCHandle.Alloc(vals, GCHandleType.Pinned);
			p = gch.AddrOfPinnedObject();
			_p = p.ToInt32();

			//将照片数据放入p指针
			i = _axrealand.GetDataFile_EXT(5, filename, ref _p, i);

			gch.Free();

			if(i>0)
			{
				byte[] bytes = new byte[i];

				IntArr2ByArr(bytes, vals, i);

				// The photo is saved as path\filename.jpg. FileShare.None blocks other openers
				// while it is written.
				FileStream fs = File.Open(
					path + "\\" + filename + ".jpg",
					FileMode.OpenOrCreate,
					FileAccess.Write,
					FileShare.None);
				
				fs.Write(bytes,0,i);
				fs.Close();
				fs = null;

				return true;
			}
			else
				return false;
		}
	}
}
