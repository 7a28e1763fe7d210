// Stand-in for the COM launcher of the online documentation (namespace
// BelneLia.AESTraining.AESTrainingDoc). There is no COM here and the documentation service is not
// rebuilt: this plain stand-in only says which documentation was asked for.
using System.Windows.Forms;

namespace BelneLia.AESTraining.AESTrainingDoc
{
    public class AESTrainingDocClass
    {
        public void OpenDocumentation(string product, string topic, string page, string language, string version)
        {
            MessageBox.Show(string.Format("Online documentation for {0}, version {1}.\n\nThe online documentation service is not available on this computer.", product, version),
                "Online Documentation", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
