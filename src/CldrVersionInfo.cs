/*
 * Pairs a version Uri with the text label shown in the version list.
 */
using System;

namespace customcldr {
    class CldrVersionInfo {
        public Uri Version;
        public String Label;

        public CldrVersionInfo(Uri version, String label) {
            this.Version = version;
            this.Label = label;
        }
    }


}  //  end namespace
