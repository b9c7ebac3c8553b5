/*
 * True only for a non-null sequence with at least one element.
 */
using System.Collections.Generic;
using System.Linq;

namespace com.sap.nw.nwbc.config
{
	public static class CfgUtil
	{
		public static bool IsAny<T>(IEnumerable<T> list) {
			return list != null && list.Any();
		}
	}
}
