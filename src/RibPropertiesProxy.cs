namespace OblaLio { }
