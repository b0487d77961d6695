/*
 * Converts coordinates in two stages: user values become page units by scaling and then adding an
 * origin, and page units become device units by scaling, with y flipped so that page y grows
 * upward from the device bottom. Setting a device or page size recomputes the matching
 * page-to-device factor. The Prop setters overwrite a factor directly, and that value holds only
 * until the next size change.
 */
namespace ChartLib
{
    public class Transform
    {
        //fields

        private float devHeight;
        private float devWidth;
        private float pageHeight = 200f;
        private float pageWidth = 200f;
        private float pageToDevX = 1f;
        private float pageToDevY = 1f;
        private float userToPageX = 1f;
        private float userToPageY = 1f;
        private float x0User;
        private float y0User;

        //constructors

        public Transform()
        { }


        //properties

        public float DevHeight
        {
            get { return devHeight; }
            set
            {
                devHeight = value;
                // With devHeight 400 and the default pageHeight 200, the factor is 2. Setting the
                // page size first leaves the factor at 0 until the device size arrives.
                pageToDevY = devHeight / pageHeight;
            }
        }

        public float DevWidth
        {
            get { return devWidth; }
            set
            {
                devWidth = value;
                pageToDevX = devWidth / pageWidth;
            }
        }

        public float PageHeight
        {
            get { return pageHeight; }
            set
            {
                pageHeight = value;
                // This is float division, so a zero page height makes the factor infinite rather
                // than throwing.
                pageToDevY = devHeight / pageHeight;
            }
        }

        public float PageWidth
        {
            get { return pageWidth; }
            set
            {
                pageWidth = value;
                pageToDevX = devWidth / pageWidth;
            }
        }

        public float X0User
        {
            get { return x0User; }
            set { x0User = value; }
        }

        public float Y0User
        {
            get { return y0User; }
            set { y0User = value; }
        }


        public float UserToPageXProp
        {
            get { return userToPageX; }
            set { userToPageX = value; }
        }

        public float UserToPageYProp
        {
            get { return userToPageY; }
            set { userToPageY = value; }
        }

        public float PageToDevXProp
        {
            get { return pageToDevX; }
            set { pageToDevX = value; }
        }

        public float PageToDevYProp
        {
            get { return pageToDevY; }
            set { pageToDevY = value; }
        }


        public void SetOrigin(double x0, double y0)
        {
            x0User = (float)x0;
            y0User = (float)y0;
        }


        public float DevToPageX(float x)
        {
            return x / pageToDevX;
        }


        public float DevToPageY(float y)
        {
            // Inverse of PageToDevY: with devHeight 400 and factor 2, device y 300 gives
            // (400-300)/2 = 50.
            return (devHeight - y) / pageToDevY;
        }

        public float PageToDevX(float x)
        {
            return pageToDevX * x;
        }

        public float PageToDevY(float y)
        {
            // Subtracting from devHeight puts page y 0 at the device bottom, so page y 50 maps to
            // 400 - 2*50 = 300.
            return devHeight - pageToDevY * y;
        }

        public float UserToPageX(float x)
        {
            // The origin is added after scaling, so it is in page units: origin 20, scale 10 and x
            // 3 give 50.
            return x0User + userToPageX * x;
        }

        public float UserToPageY(float y)
        {
            return y0User + userToPageY * y;
        }

        public float UserToDevX(float x)
        {
            // User to device applies the two stages in order, user to page first.
            return PageToDevX(UserToPageX(x));
        }

        public float UserToDevY(float y)
        {
            return PageToDevY(UserToPageY(y));
        }

        public override string ToString()
        {
            string str;
            str = string.Format("Transform Properties: devWidth = {0:f0}, devHeight = {1:f0}, pageWidth = {2:f0}, pageHeight = {3:f0}\n",
                devWidth, devHeight, pageWidth, pageHeight);

            str += string.Format("pageToDevX= {0:f2}, pageToDevY= {1:f2}, userToPageX= {2:f2}, userToPageY= {3:f2}\n",
                pageToDevX, pageToDevY, userToPageX, userToPageY);

            // Sampling user 0 and 1 shows where the origin lands and how many device units one
            // user step spans.
            str += string.Format("user to Dev: x = 0 -> {0:f0} x = 1 -> {1:f0}/ y = 0 -> {2:f0} y = 1 -> {3:f0}\n",
                UserToDevX(0f), UserToDevX(1f), UserToDevY(0f), UserToDevY(1f));

            return str;
        }
    }
}
