name = "ZALNETEC core";
