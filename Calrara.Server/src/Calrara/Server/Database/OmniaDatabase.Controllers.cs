using System;
using System.Collections.Generic;
using System.Data;

namespace Calrara.Server.Database
{
	/// <summary>
	/// The controllers of the Omnia database, loaded once and shared by the tasks that keep their
	/// run-time state (signal pictures, diagram messages) in the CController objects.
	/// </summary>
	public partial class OmniaDatabase
	{
		private readonly object controllersLock = new object();
		private Dictionary<int, CController> controllerList;
		private Dictionary<string, CController> controllersByCode;
		private DateTime controllersRead = DateTime.MinValue;

		/// <summary>
		/// The controllers by id; read again when the last read failed or is more than a minute old
		/// </summary>
		public Dictionary<int, CController> ControllerList
		{
			get
			{
				lock (controllersLock)
				{
					if (controllerList == null || controllersRead.AddMinutes(1) < DateTime.Now)
						LoadControllers();
					return controllerList;
				}
			}
		}

		public bool HasControllers
		{
			get { return ControllerList.Count > 0; }
		}

		/// <summary>The controller of that id, null if unknown</summary>
		public CController GetController(int id)
		{
			CController contr;
			return ControllerList.TryGetValue(id, out contr) ? contr : null;
		}

		/// <summary>The controller of that GUID, null if unknown</summary>
		public CController GetController(Guid guid)
		{
			foreach (CController contr in ControllerList.Values)
				if (contr.GUID == guid)
					return contr;
			return null;
		}

		/// <summary>The controller of that external code, null if unknown</summary>
		public CController GetControllerExtCode(string externalCode)
		{
			lock (controllersLock)
			{
				CController contr;
				Dictionary<int, CController> list = ControllerList;
				return externalCode != null && controllersByCode.TryGetValue(externalCode, out contr) ? contr : null;
			}
		}

		/// <summary>
		/// Reads the controllers; known ones keep their object (and run-time state), new ones are
		/// added, deleted ones dropped. A failed read keeps the previous list.
		/// </summary>
		private void LoadControllers()
		{
			DataTable dt = Select(@"select C.ControllerID, C.GUID, C.ExternalCode, C.ControllerTypeID, S.GUID as SubSystemGUID
				from Controllers C left join SubSystems S on S.SubSystemID = C.SubSystemID
				where C.Deleted = 0");
			controllersRead = DateTime.Now;
			if (dt == null)
			{
				if (controllerList == null)
				{
					controllerList = new Dictionary<int, CController>();
					controllersByCode = new Dictionary<string, CController>();
				}
				return;
			}
			Dictionary<int, CController> list = new Dictionary<int, CController>();
			Dictionary<string, CController> byCode = new Dictionary<string, CController>();
			foreach (DataRow row in dt.Rows)
			{
				int id = Convert.ToInt32(row["ControllerID"]);
				CController contr;
				if (controllerList == null || !controllerList.TryGetValue(id, out contr))
					contr = new CController();
				contr.id = id;
				contr.GUID = row["GUID"] == DBNull.Value ? Guid.Empty : (Guid)row["GUID"];
				contr.strExtCode = row["ExternalCode"] == DBNull.Value ? null : row["ExternalCode"].ToString();
				contr.iType = row["ControllerTypeID"] == DBNull.Value ? 0 : Convert.ToInt32(row["ControllerTypeID"]);
				contr.SubSystemGUID = row["SubSystemGUID"] == DBNull.Value ? null : row["SubSystemGUID"].ToString();
				list[id] = contr;
				if (contr.strExtCode != null)
					byCode[contr.strExtCode] = contr;
			}
			controllerList = list;
			controllersByCode = byCode;
		}
	}
}
