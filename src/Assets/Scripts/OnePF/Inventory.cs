/*
 * ToString returns the fixed text {purchaseMap:{},skuMap:{}}, with both maps empty.
 */
using UnityEngine;
using System.Text;

namespace OnePF
{
	public class Inventory
	{
		
		public override string ToString ()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{purchaseMap:{");
			sb.Append("},");
			sb.Append("skuMap:{");

			sb.Append("}}");
			return sb.ToString();
		}
	}
}
