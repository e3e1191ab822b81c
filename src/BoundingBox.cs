/*
 * Holds an axis-aligned box as six float bounds and derives from them the distance from the origin
 * to the farthest corner, either in the X-Y plane or in 3D.
 */
using System;

namespace EvviRex.LibraryCreatorXML {

	public class BoundingBox {

		private float m_xmin;
		private float m_xmax;
		private float m_ymin;
		private float m_ymax;
		private float m_zmin;
		private float m_zmax;

		public BoundingBox(float xmin, float ymin, float zmin, float xmax, float ymax, float zmax) {
			m_xmin = xmin;
			m_xmax = xmax;
			m_ymin = ymin;
			m_ymax = ymax;
			m_zmin = zmin;
			m_zmax = zmax;
		}

		/// <summary>
		/// Takes the larger magnitude on each of X and Y, so the box is treated as symmetric about
		/// the origin. For example, xmin -3, xmax 2, ymin -1 and ymax 4 give sqrt(9+16) = 5, and Z
		/// is ignored.
		/// </summary>
		public double radius2() {
			float fXMaxAbsVal = Math.Max(Math.Abs(xmin),Math.Abs(xmax));
			float fYMaxAbsVal = Math.Max(Math.Abs(ymin),Math.Abs(ymax));

			return Math.Sqrt(fXMaxAbsVal*fXMaxAbsVal+fYMaxAbsVal*fYMaxAbsVal);
		}

		public double radius3() {
			float fXMaxAbsVal = Math.Max(Math.Abs(xmin),Math.Abs(xmax));
			float fYMaxAbsVal = Math.Max(Math.Abs(ymin),Math.Abs(ymax));
			float fZMaxAbsVal = Math.Max(Math.Abs(zmin),Math.Abs(zmax));

			return Math.Sqrt(fXMaxAbsVal*fXMaxAbsVal+fYMaxAbsVal*fYMaxAbsVal+fZMaxAbsVal*fZMaxAbsVal);
		}


		public float xmin { get { return m_xmin; } }
		public float xmax { get { return m_xmax; } }
		public float ymin { get { return m_ymin; } }
		public float ymax { get { return m_ymax; } }
		public float zmin { get { return m_zmin; } }
		public float zmax { get { return m_zmax; } }
	}
}
