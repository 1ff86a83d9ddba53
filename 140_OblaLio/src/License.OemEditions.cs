namespace OblaLio
{
    // The OEM editions the main window names in its title and start-up (PELSAREX, ObvoRa, EvdaNex).
    // Like the other edition flags, each is set only by a licence check that grants that edition;
    // no licence check of this version grants one, so each stays false.
    public partial class License
    {
        private bool isPELSAREX;
        private bool isObvora;
        private bool isObvoraStudent;
        private bool isEvdaNex;

        public bool IsPELSAREX
        {
            get
            {
                return isPELSAREX;
            }
        }

        public bool IsObvora
        {
            get
            {
                return isObvora;
            }
        }

        public bool IsObvoraStudent
        {
            get
            {
                return isObvora && isObvoraStudent;
            }
        }

        public bool IsEvdaNex
        {
            get
            {
                return isEvdaNex;
            }
        }
    }
}
