using AlroRia.Core.Serialization;

namespace AlroRia.Drawing
{
	/// <summary>
	/// The 3D scene of a shape or text ("scene3d"): the camera preset with its field of view and
	/// zoom, and the light rig with its direction. Rotations of camera and light and the backdrop
	/// are not kept.
	/// </summary>
	public class Scene3D : IOfficeXmlSerializable
	{
		string camera = "orthographicFront";
		int? fov;
		int zoom = 100000;
		string rig = "threePt";
		string dir = "t";
		OfficeArtExtensionList extLst;

		public string CameraPreset { get { return camera; } set { camera = value; } }

		/// <summary>
		/// In 60000ths of a degree.
		/// </summary>
		public int? FieldOfView { get { return fov; } set { fov = value; } }

		/// <summary>
		/// In thousandths of a percent.
		/// </summary>
		public int Zoom { get { return zoom; } set { zoom = value; } }
		public string LightRig { get { return rig; } set { rig = value; } }
		public string LightDirection { get { return dir; } set { dir = value; } }

		void IOfficeXmlSerializable.ReadXml (ReadContext context)
		{
			using (var child = context.Read ("scene3d")) {
				using (var c = child.Read ("camera")) {
					CameraPreset = c.GetString ("prst");
					FieldOfView = c.GetOptionalInteger ("fov");
					Zoom = c.GetOptionalInteger ("zoom", 100000);
					c.WarnIf ("rot");
				}
				using (var l = child.Read ("lightRig")) {
					LightRig = l.GetString ("rig");
					LightDirection = l.GetString ("dir");
					l.WarnIf ("rot");
				}
				child.WarnIf ("backdrop");
				extLst = child.ReadOptionalElement<OfficeArtExtensionList> ("extLst");
			}
		}

		void IOfficeXmlSerializable.WriteXml (WriteContext context)
		{
			using (var child = context.Write ("scene3d")) {
				using (var c = child.Write ("camera")) {
					c.SetString ("prst", CameraPreset);
					c.SetOptionalInteger ("fov", FieldOfView);
					c.SetOptionalInteger ("zoom", Zoom, 100000);
				}
				using (var l = child.Write ("lightRig")) {
					l.SetString ("rig", LightRig);
					l.SetString ("dir", LightDirection);
				}
				child.WriteOptionalElement (extLst);
			}
		}
	}
}
